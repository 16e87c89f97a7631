/*
 * Handles the map popup's buttons: each destination button passes a scene name to Check_MoveScene,
 * which asks the main camera to load it through a Move_Scene message at most once per popup. While
 * the popup is open, Update keeps the Admob banner hidden, and Button_Close shows it again along
 * with the character HUD.
 */
using UnityEngine;

public class Popup_Map : MonoBehaviour 
{
	/// <summary>
	/// Set once a scene change has been requested; later destination presses are then ignored.
	/// </summary>
	private bool move_scene_flag = false;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Runs every frame, so the banner is hidden again for as long as the popup exists.
		if(Admob.bannerView != null){
			Admob.bannerView.Hide();
		}
	}
	
	public void Button_Close()
	{
		Camera.main.SendMessage("CharacterHUD_SetOnOff", true, SendMessageOptions.DontRequireReceiver);
		
		if(Admob.bannerView != null){
			Admob.bannerView.Show();
		}
		
		DestroyImmediate(gameObject);
	}
	
	
	
	public void Button_trolls_stone()
	{
		// Scene names must match the build's scene names exactly, including their spelling and
		// spacing.
		Check_MoveScene("4Force Online Troll's Stone");
	}
	public void Button_barbarians_wood()
	{
		Check_MoveScene("4Force Online Barbarian's Wood");
	}
	public void Button_fishing_combat()
	{
		Check_MoveScene("4Force Online Fishing Combat");
	}
	public void Button_fishing()
	{
		Check_MoveScene("4Force Online Fishing");
	}
	public void Button_dwarfs_town()
	{
		Check_MoveScene("4Force Online Dwarf's Town");
	}
	public void Button_combat_field()
	{
		Check_MoveScene("4Force Online Combat Filed");
	}
	public void Button_great_wildness()
	{
		Check_MoveScene("4Force Online Great wildness");
	}
	public void Button_knightsfield()
	{
		Check_MoveScene("4Force Online knights's field");
	}
	public void Button_voiceless_forest()
	{
		Check_MoveScene("4Force Online Voiceless Forest");
	}
	public void Button_hellgate_1()
	{
		// The four hell buttons load the same boss-select scene and differ only in the
		// HELLGATE_LEVEL_SELECT value, 0 to 3, stored first.
		PlayerPrefs.SetInt("HELLGATE_LEVEL_SELECT", 0);
		Check_MoveScene("4Force Online Select Boss");
	}
	public void Button_hellgate_2()
	{
		PlayerPrefs.SetInt("HELLGATE_LEVEL_SELECT", 1);
		Check_MoveScene("4Force Online Select Boss");
	}
	public void Button_hellgate_3()
	{
		PlayerPrefs.SetInt("HELLGATE_LEVEL_SELECT", 2);
		Check_MoveScene("4Force Online Select Boss");
	}
	public void Button_hell()
	{
		PlayerPrefs.SetInt("HELLGATE_LEVEL_SELECT", 3);
		Check_MoveScene("4Force Online Select Boss");
	}
	
	public void Button_Home()
	{
		
		// ADMOB_INTERTITIAL is set to 1 before heading to the start scene; the network popup's No
		// button does the same.
		PlayerPrefs.SetInt("ADMOB_INTERTITIAL", 1);
		
		Check_MoveScene("4Force Online Start Game");
	}
	

	public void Button_Stone_Mountain_Guardian()
	{
		Check_MoveScene("WolfOnline_Map_Mountain_Guardian");
	}
	public void Button_Snow_Guardian()
	{
		Check_MoveScene("WolfOnline_Map_Snow_Guardian");
	}	
	private void Check_MoveScene(string scene)
	{
		if(move_scene_flag)
			return;
		
		// Pressing the button for the scene already loaded does nothing and leaves the flag unset,
		// so another destination can still be chosen.
		if(Application.loadedLevelName != scene)
		{
			move_scene_flag = true;
			Camera.main.SendMessage("Move_Scene", scene, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void Button_HellGate()
	{
		Check_MoveScene("WolfOnline_Map_Hell");
	}

}
