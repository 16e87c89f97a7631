using UnityEngine;

// The point notice (GameUI.Create_Notice, Popup_Info when points are short): its question, yes to the point purchase screen, no closes it.
public class Popup_Point : MonoBehaviour 
{
	public UILabel label;

	private void Set_Label(string _text)
	{
		label.text = _text;
	}
	
	public void Button_Yes()
	{
		Camera.main.SendMessage("Move_Scene", "WolfOnline_Shop_Point", SendMessageOptions.DontRequireReceiver);
	}
	
	public void Button_No()
	{
		DestroyImmediate(gameObject);
		
		Camera.main.SendMessage("CharacterHUD_SetOnOff", true, SendMessageOptions.DontRequireReceiver);
		
		if(Admob.bannerView != null){
			Admob.bannerView.Show();
		}
	}
}
