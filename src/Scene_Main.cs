/*
 * Runs the main menu. On Start it records whether the device language is Korean and seeds default
 * selections on the first run. Each button requests a scene change through a Move_Scene message
 * and stores a GAME_TYPE code from 0 to 3 in PlayerPrefs.
 */
using UnityEngine;

public class Scene_Main : MonoBehaviour 
{
	/*======================================
	 Start
	======================================*/
	void Start ()
	{
		
		string lang = PlayerPrefs.GetString("LANGUAGE");
		Debug.Log("language: " + lang);
		
		Debug.Log("Main MISSION: " + PlayerPrefs.GetInt("MISSION"));
		
		// Stores 1 only for Korean; for other languages the existing value is left unchanged.
		if(Application.systemLanguage == SystemLanguage.Korean)
		{
			PlayerPrefs.SetInt("SYSTEMLANGUAGE", 1);
		}
		
		// GetInt returns 0 for a missing key, so this block runs only until FIRST_FLAG has been
		// saved as 1, once per fresh set of prefs.
		if(PlayerPrefs.GetInt("FIRST_FLAG") == 0)
		{	
			PlayerPrefs.SetInt("SELECT_ANIMALS_FOCUS", 1);			
			PlayerPrefs.SetInt("SELECT_ANIMAL_CUR_ATTACK", 18);
			PlayerPrefs.SetInt("FIRST_FLAG", 1);
			Debug.Log("First=====================================");
		}
		
		

		
	}
	
	
    

/*======================================
	Update
======================================*/
	void Update () 
	{
		
	}
	
	
	/*======================================
	 Button
======================================*/
	void Button_LifeStory()
	{
		
		gameObject.SendMessage("Move_Scene", "Scene Mission", SendMessageOptions.DontRequireReceiver);
		// Each menu button stores its own GAME_TYPE code (0, 1, 2 or 3) alongside the scene it
		// requests.
		PlayerPrefs.SetInt("GAME_TYPE", 0);
	}
	
	void Button_Open_Mission()
	{
		gameObject.SendMessage("Move_Scene", "Scene Open Mission", SendMessageOptions.DontRequireReceiver);
		PlayerPrefs.SetInt("GAME_TYPE", 1);
	}
	
	
	void Button_Open_Hunt_Animals()
	{
		gameObject.SendMessage("Move_Scene", "Scene Open Hunt Animals", SendMessageOptions.DontRequireReceiver);
		PlayerPrefs.SetInt("GAME_TYPE", 2);
	}
	
	void Button_More()
	{
		// Hands a store URL to the OS to open outside the game.
		Application.OpenURL("itms-apps://itunes.com/apps/selvilio");
	}
	
	void Button_Apple()
	{
		Application.OpenURL("itms-apps://itunes.com/apps/LifeOfWolf2014");
	}

	
	void Button_Animals_Status()
	{
		gameObject.SendMessage("Move_Scene", "Scene Animals", SendMessageOptions.DontRequireReceiver);
		PlayerPrefs.SetInt("GAME_TYPE", 3);
	}
	
	
}
