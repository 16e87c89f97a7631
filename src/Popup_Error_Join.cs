/*
 * Shows a connection-failure message in the device's language when the popup starts, and offers
 * two buttons that both ask the main camera to change scene through SendMessage. Yes reloads the
 * scene that is currently loaded. No first resets the boss-mode and friend-search PlayerPrefs
 * keys, then sends the online start scene's name. Because neither message requires a receiver,
 * nothing happens if the camera has no Move_Scene handler.
 */
using UnityEngine;

public class Popup_Error_Join : MonoBehaviour {

	/// <summary>
	/// Must be set before Start runs, because Set_Label writes to it without a null check.
	/// </summary>
	public UILabel label_notice;


	// 시스템 언어에 따라 문장을 다르게 표시한다.
	void Start()
	{
		Set_Label();
	}

	void Set_Label()
	{
		// Each language is tested in turn, and any unlisted one, such as Chinese, falls through to
		// the English text.
		if(Application.systemLanguage == SystemLanguage.Korean)
		{
		label_notice.SetText("에러. 접속에 실패했습니다. 재접속하시겠습니까?");
		}
		else if(Application.systemLanguage == SystemLanguage.French)
		{
			label_notice.SetText("Erreur. La connexion a échouée. Voulez-vous vous reconnecter ?");
			
		}
		else if(Application.systemLanguage == SystemLanguage.Russian)
		{
			label_notice.SetText("Ошибка. Не удалось установить связь. Хотите подключиться повторно?");
		}
		else if(Application.systemLanguage == SystemLanguage.Italian)
		{
			label_notice.SetText("Errore. Connessione fallita. Vuoi provare a riconnetterti?");
		}
		else if(Application.systemLanguage == SystemLanguage.Spanish)
		{
			label_notice.SetText("Error. Fallo al conectar. ¿Le gustaría volver a conectar?");
		}
		else if(Application.systemLanguage == SystemLanguage.German)
		{
			label_notice.SetText("Fehler. Verbindung nicht gestellt. Wollen Sie nochmal versuchen?");
		}
		else if(Application.systemLanguage == SystemLanguage.Portuguese)
		{
			label_notice.SetText("Erro. Falha ao conectar. Você gostaria de se reconectar?");
		}
		else if(Application.systemLanguage == SystemLanguage.Turkish)
		{
			label_notice.SetText("Hata. Bağlantı başarısız. Tekrar bağlanmak ister misiniz?");
		}
		else if(Application.systemLanguage == SystemLanguage.Japanese) 
		{
			label_notice.SetText("エラー発生。接続に失敗。再接続しますか。");
		}
		else
		{
		label_notice.SetText("Error. Failed to connect. Would you like to reconnect?");
		}
	}


	public void Button_Yes()
	{
		// 해당 씬을 제자리로 이동한다.
		Camera.main.SendMessage("Move_Scene", Application.loadedLevelName, SendMessageOptions.DontRequireReceiver);
	}


	public void Button_No()
	{
		// 로비로 나간다.
		PlayerPrefs.SetInt("BOSS_MODE", 0);
		PlayerPrefs.SetInt("BOSS_SINGLE_FLAG", 0);
		PlayerPrefs.SetString("SEARHC_FRIEND_MOVE_SCENE_appVersion", string.Empty);
		PlayerPrefs.SetInt("SEARHC_FRIEND_MOVE_SCENE", 0);
		PlayerPrefs.SetString("SEARHC_FRIEND_MOVE_SCENE_room", string.Empty);
		
		// The scene name must match a scene that Move_Scene can load.
		Camera.main.SendMessage("Move_Scene", "4Force Online Start Game", SendMessageOptions.DontRequireReceiver);
	}
}
