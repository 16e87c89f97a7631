/*
 * When the player's object leaves this trigger, records mission 1 in PlayerPrefs and asks the main
 * camera to load the snow scene.
 */
using UnityEngine;

[System.Serializable]
public class Cube : MonoBehaviour
{
	public virtual  void  OnTriggerExit ( Collider other  )  
	{
		if(other.transform.root.tag == "Player")
		{
			PlayerPrefs.SetInt("PLAY_MISSION", 1);
			// GAME_TYPE 1 sets OPEN_MISSION and 0 sets MISSION; any other value records only
			// PLAY_MISSION.
			if(PlayerPrefs.GetInt("GAME_TYPE") == 1)	PlayerPrefs.SetInt("OPEN_MISSION", 1);		//	연습모드 오픈미션1
			else if(PlayerPrefs.GetInt("GAME_TYPE") == 0)	PlayerPrefs.SetInt("MISSION", 1);			//	입문미션1
			Camera.mainCamera.SendMessage("Move_Scene", "Life Of Black Tiger Scene Snow", SendMessageOptions.DontRequireReceiver);
		}
	}
	public virtual  void  Main (){}
}
