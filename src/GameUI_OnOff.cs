/*
 * Shows or hides the GameUI object, found once in Awake while still active.
 */
using UnityEngine;

[System.Serializable]
public class GameUI_OnOff : MonoBehaviour
{
	GameObject gameUI;
	public virtual  void  Awake (){gameUI=GameObject.Find("GameUI");}
	public virtual  void  Set_GameUI_OnOff ( bool flag  )  
	{
		gameUI.SetActive(flag);
	}
	public virtual  void  Main (){}
}
