/*
 * Shows a raid outcome popup: Set_Init swaps victory and fail visuals, shows the message only on
 * failure, and plays sound 0 or 1; Button_Close destroys the popup at once.
 */
using UnityEngine;

public class Popup_Raid_Result : MonoBehaviour 
{
	public GameObject victory;
	public GameObject fail;
	public GameObject label;
	public Effect_Sound sound;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Set_Init(bool flag, string _msg)
	{
		if(flag)
		{
			victory.SetActive(true);
			fail.SetActive(false);
			label.SetActive(false);
			sound.Effect_Sound_Play(0);
		}
		else
		{
			victory.SetActive(false);
			fail.SetActive(true);
			label.SetActive(true);
			
			// The message is written only when the label object carries a UILabel.
			UILabel msg_label = label.GetComponent<UILabel>();
			if(msg_label)
				msg_label.text = _msg;
			
			sound.Effect_Sound_Play(1);
		}
	}
	
	public void Button_Close()
	{
		DestroyImmediate(this.gameObject);
	}
}
