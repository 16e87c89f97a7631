/*
 * Shown when the network connection drops: Start clears the other popups by tag, closes any web
 * view, hides the character HUD, destroys the Admob banner and sets a localized reconnect
 * question. Update removes the popup as soon as Photon reports Connected again. Yes reloads the
 * current scene through the main camera's Move_Scene message, and No returns to the start scene.
 */
using UnityEngine;
//네트워크 연결이 끊어졌을때 발생하는 팝업
public class Popup_Network : MonoBehaviour 
{
	/// <summary>
	/// Assigned on the prefab; Start calls SetText on it without a null check.
	/// </summary>
	public UILabel label;

	// Use this for initialization
	void Start () 
	{
		//팝업창을 다 없에버린다.
		Destroy_Popup("Popup_Map");
		// Popup names double as tags, so only objects carrying these tags are removed.
		Destroy_Popup("Popup_Info");
		Destroy_Popup("Popup_Notice");

		GameObject temp_go = GameObject.FindWithTag("WebView");
		if(temp_go)
		{
			// The web view receives a Close message before its object is destroyed.
			temp_go.SendMessage("Close", SendMessageOptions.DontRequireReceiver);
			Destroy(temp_go);
		}

		//캐릭터 뷰를 안보이게 만든다.
		Camera.main.SendMessage("CharacterHUD_SetOnOff", false, SendMessageOptions.DontRequireReceiver);
		//광고 바를 없에버린다.
		if(Admob.bannerView != null){
			// The banner is destroyed rather than hidden, unlike Popup_Map, which only hides it
			// and shows it again.
			Admob.bannerView.Destroy();
		}
		
		if( Application.systemLanguage == SystemLanguage.Korean) {
			label.SetText("네트워크 연결이 끊어졌습니다. 다시 연결하시겠습니까?");
		} else if( Application.systemLanguage == SystemLanguage.English) {
			label.SetText("The network connection has been lost. Would you like to reconnect?");
		} else if( Application.systemLanguage == SystemLanguage.French) {
			label.SetText("Vous avez perdu votre connexion réseau. Souhaitez-vous vous connecter à nouveau?");
		} else if( Application.systemLanguage == SystemLanguage.Russian) {
			label.SetText("Сеть отключена.Ещё раз подключите?");
		} else if( Application.systemLanguage == SystemLanguage.Italian) {
			label.SetText("La connessione del network è stata persa. Vorresti riconnettere?");
		} else if( Application.systemLanguage == SystemLanguage.Spanish) {
			label.SetText("Se desconecto la red. "+"Desea volver a conectar?");

		} else if( Application.systemLanguage == SystemLanguage.German) {
			label.SetText("Verbindung ausgesetzt. "
			              +"Wollen Sie wider verbinden?");
		} else if( Application.systemLanguage == SystemLanguage.Portuguese) {
			label.SetText("A conexão de rede foi perdida. "
			              +"Você gostaria de se reconectar?");
		} else if( Application.systemLanguage == SystemLanguage.Turkish) {
			label.SetText("Ağ bağlantısı kesildi. "
			              +"Yeniden bağlanmak ister misiniz?");
		} else if( Application.systemLanguage == SystemLanguage.Chinese) {
			label.SetText("失去網路訊號，你希望重新連線嗎?");
		} 
		else {
			label.SetText("The network connection has been lost. Would you like to reconnect?");
		}

		
	}
	
	/// <summary>
	/// Removes at most one active object with the given tag, since FindWithTag returns only one.
	/// </summary>
	private void Destroy_Popup(string popup_name)
	{
		GameObject temp = GameObject.FindWithTag(popup_name);
		if(temp != null)
		{
			DestroyImmediate(temp);
		}
	}
	
	
	public void Button_Yes()
	{
		//원래있던 경로에 다시한번 시도를 해본다.
		Camera.mainCamera.SendMessage("Move_Scene", Application.loadedLevelName, SendMessageOptions.DontRequireReceiver);
		
	}
	
	public void Button_No()
	{
		// Sets the same interstitial flag as the map's Home button before returning to the start
		// scene.
		PlayerPrefs.SetInt("ADMOB_INTERTITIAL", 1);
		Camera.mainCamera.SendMessage("Move_Scene", "4Force Online Start Game", SendMessageOptions.DontRequireReceiver);
	}
	
	
	public void Update()
	{
		// Polled every frame; once Photon is connected the popup destroys itself, whether or not a
		// button was pressed.
		if(PhotonNetwork.connectionState == ConnectionState.Connected)
		{
			Destroy(gameObject);
		}
	}

}
