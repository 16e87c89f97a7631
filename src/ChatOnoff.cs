/*
 * Shows or hides the chat area and input, and swaps the on and off icons, from the saved
 * CHAT_ONOFF value.
 */
using UnityEngine;

public class ChatOnoff : MonoBehaviour 
{
	public GameObject chat_area;
	public GameObject chat_input;
	public GameObject sprite_chat_on;
	public GameObject sprite_chat_off;
	
	// Use this for initialization
	void Start () 
	{
		// An unset key reads as 0, so chat starts switched on.
		Set_Chat(PlayerPrefs.GetInt("CHAT_ONOFF"));
	}
	
	public void Set_ChatOnoff()
	{
		int popupList_flag = PlayerPrefs.GetInt("CHAT_ONOFF");
		// The value flips between 0 and 1, and any saved non-zero value becomes 0.
		popupList_flag = popupList_flag == 0 ? 1 : 0;
		PlayerPrefs.SetInt("CHAT_ONOFF", popupList_flag);
		Set_Chat(popupList_flag);
	}
	
	void Set_Chat(int onOff_flag)
	{
		// A value of 0 means chat is on; any other value means it is off.
		if(onOff_flag == 0)
		{
			chat_input.SetActive(true);
			chat_area.SetActive(true);
			sprite_chat_on.SetActive(true);
			sprite_chat_off.SetActive(false);
		}
		else
		{
			chat_input.SetActive(false);
			chat_area.SetActive(false);
			sprite_chat_on.SetActive(false);
			sprite_chat_off.SetActive(true);
		}
	}
}
