using UnityEngine;

// The report popup (GameUI.Create_Report). CharacterHUD_Switch keeps the HUD off while it exists, so the close removes it first.
public class Popup_Player_List : MonoBehaviour 
{
	public void Button_Close()
	{
		DestroyImmediate(gameObject);
		
		Camera.main.SendMessage("CharacterHUD_SetOnOff", true, SendMessageOptions.DontRequireReceiver);
		
		if(Admob.bannerView != null){
			Admob.bannerView.Show();
		}
	}
}
