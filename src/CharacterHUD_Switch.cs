/*
 * Shows or hides the game HUD. It sets every CharacterHUD's flag, toggles the radar arrows and
 * broadcasts the flag to sibling components by message. On show, it also resets the joystick and
 * has the player reload its data.
 */
using UnityEngine;

[System.Serializable]
public class CharacterHUD_Switch : MonoBehaviour
{
	public virtual  void  CharacterHUD_SetOnOff ( bool  flag  )  
	{
		GameObject	player_scores;
		// A show request is dropped while the player list popup exists, or while the Player-tagged
		// object is on a ragdoll layer. Hiding is never refused.
		if(flag)
		{
			player_scores		=	GameObject.FindWithTag("Popup_Player_List");		//	PlayerList
			if(player_scores)
				return;
		}

		GameObject	go	=	null;
		
		if(flag)
		{
			go		=	GameObject.FindWithTag("Player");		//	몬스터가 없을 때
			if(go)
			{
				if(go.layer == LayerMask.NameToLayer("Ragdoll")||
				   go.layer == LayerMask.NameToLayer("Ragdoll_No_Eat"))				//	목숨 있는 시체일 때
					return;
			}
		}
		CharacterHUD_OnOff(flag);
		RadarArrows	radarArrows		=	(GetComponent(typeof(RadarArrows)) as RadarArrows);
		if(radarArrows)				//	미니멥 화살표표시
			radarArrows.enabled		=	flag;
		gameObject.SendMessage("Set_Enabled", flag, SendMessageOptions.DontRequireReceiver);
		
		gameObject.SendMessage("Set_GameUI_OnOff", flag, SendMessageOptions.DontRequireReceiver);
		if(flag)
		{
			GameObject	joystick	=	GameObject.FindWithTag("NGUI_JOYSTICK");
			if(joystick)
				joystick.SendMessage("ResetJoystick", SendMessageOptions.DontRequireReceiver);			//	조이스틱 원위치
			
			// Reuses the player found above, and searches again only if none was found.
			if(go == null)		go	=	GameObject.FindWithTag("Player");
			if(go)
				go.SendMessage("Load_Player_Data", SendMessageOptions.DontRequireReceiver);			//	플레이어 체크
		}
	}
	public virtual  void  CharacterHUD_OnOff ( bool  flag  )  
	{
		CharacterHUD[]	characterHUDs		=	(FindObjectsOfType(typeof(CharacterHUD)) as CharacterHUD[]);
		foreach( CharacterHUD ch in characterHUDs )
			ch.onOff_Flag						=	flag;
	}
	public virtual  void  Main (){}
}
