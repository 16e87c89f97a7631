/*
 * Opens one of four popups from Resources; each public method passes a name that is both the
 * resource path and the tag searched for. Create_Popup opens nothing if a popup with that tag
 * already exists or if no "Player"-tagged object exists. Before adding the popup under the HUD
 * popup root, it switches off attack, resets the joystick, and hides the character HUD and any
 * banner.
 */
using UnityEngine;

public class GameUI : MonoBehaviour {

	public void Create_Map() {
		Create_Popup("Popup_Map");
	}
	
	public void Create_Info() {
		Create_Popup("Popup_Info");
	}
	
	public void Create_Notice() {
		Create_Popup("Popup_Point");
	}
	
	public void Create_Report() {
		Create_Popup("Popup_Player_List");
	}
	
	void Create_Popup(string popup) {
		// A popup already on screen is detected only if its object carries a tag equal to its
		// resource name.
		GameObject _Popup = GameObject.FindWithTag(popup);
		Debug.Log("_Popup: " + _Popup);
		if(_Popup) {
			return;
		}
		GameObject player = GameObject.FindWithTag("Player");
		if(player == null) {
			return;
		}
		
		player.SendMessage("AttackOFF", SendMessageOptions.DontRequireReceiver);
		GameObject _prefab = Instantiate(Resources.Load(popup), Vector3.zero, Quaternion.identity) as GameObject;
		Debug.Log("_prefab " + _prefab);
		NGUITools.AddChild_NoCreateObject(HUDRoot_Popup.go, _prefab);
		UIJoystick _UIJoystick = GameObject.FindWithTag("NGUI_JOYSTICK").GetComponent<UIJoystick>();
		_UIJoystick.ResetJoystick(); //UIJoystick 초기화
		Camera.main.SendMessage("CharacterHUD_SetOnOff", false, SendMessageOptions.DontRequireReceiver); //CharacterHUD_SetOnOff false
		if(Admob.bannerView != null) {
			Admob.bannerView.Hide();
		}
	}
}
