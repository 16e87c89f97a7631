/*
 * Runs the main menu scene. Start refills the EncryptedPlayerPrefs key table, hides and destroys
 * any Admob banner, and stores a master server setting. It may then spawn a best-player popup and
 * sets label to a Facebook prompt in the device language. The public Button_ handlers either send
 * a Move_Scene message with a scene name to this same GameObject, or open an external page or an
 * email composer.
 */
using UnityEngine;

public class WolfOnline_Main : MonoBehaviour
{
	public UILabel label;
	
	private void Start()
	{
		// A fresh 21-entry table is set before any EncryptedPlayerPrefs read or write in this
		// method. WolfOnline_Tutorial.Start fills it with the same entries in the same order.
		EncryptedPlayerPrefs.keys = new string[ 21 ];
		EncryptedPlayerPrefs.keys[0] = "PREFS_KEY_PLACEHOLDER_01";
		EncryptedPlayerPrefs.keys[1] = "PREFS_KEY_PLACEHOLDER_02";
		EncryptedPlayerPrefs.keys[2] = "PREFS_KEY_PLACEHOLDER_03";
		EncryptedPlayerPrefs.keys[3] = "PREFS_KEY_PLACEHOLDER_04";
		EncryptedPlayerPrefs.keys[4] = "PREFS_KEY_PLACEHOLDER_05";
		EncryptedPlayerPrefs.keys[5] = "PREFS_KEY_PLACEHOLDER_06";
		EncryptedPlayerPrefs.keys[6] = "PREFS_KEY_PLACEHOLDER_07";
		EncryptedPlayerPrefs.keys[7] = "PREFS_KEY_PLACEHOLDER_08";
		EncryptedPlayerPrefs.keys[8] = "PREFS_KEY_PLACEHOLDER_09";
		EncryptedPlayerPrefs.keys[9] = "PREFS_KEY_PLACEHOLDER_10";
		EncryptedPlayerPrefs.keys[10] = "PREFS_KEY_PLACEHOLDER_11";
		EncryptedPlayerPrefs.keys[11] = "PREFS_KEY_PLACEHOLDER_12";
		EncryptedPlayerPrefs.keys[12] = "PREFS_KEY_PLACEHOLDER_13";
		EncryptedPlayerPrefs.keys[13] = "PREFS_KEY_PLACEHOLDER_14";
		EncryptedPlayerPrefs.keys[14] = "PREFS_KEY_PLACEHOLDER_15";
		EncryptedPlayerPrefs.keys[15] = "PREFS_KEY_PLACEHOLDER_16";
		EncryptedPlayerPrefs.keys[16] = "PREFS_KEY_PLACEHOLDER_17";
		EncryptedPlayerPrefs.keys[17] = "PREFS_KEY_PLACEHOLDER_18";
		EncryptedPlayerPrefs.keys[18] = "PREFS_KEY_PLACEHOLDER_19";
		EncryptedPlayerPrefs.keys[19] = "PREFS_KEY_PLACEHOLDER_20";
		EncryptedPlayerPrefs.keys[20] = "PREFS_KEY_PLACEHOLDER_21";
		
		// 광고 가리기
		if( Admob.bannerView != null ) { Admob.bannerView.Hide(); Admob.bannerView.Destroy(); }
		
		// Written on every Start of this scene, whatever is already stored under this key.
		EncryptedPlayerPrefs.SetString( "MASTER_SERVER_ADDRESS", "app-us.exitgamescloud.com" );

		// Popup_Best_Player
		int blood				= EncryptedPlayerPrefs.GetInt( "WOLF_BLOOD" );
		int player_assist_temp	= EncryptedPlayerPrefs.GetInt( "PLAYER_ASSIST_TEMP" );
		// Assist counts are stored per blood value, so the key is built from it; a blood value of
		// 2 reads PLAYER_ASSIST_2.
		int player_assist		= EncryptedPlayerPrefs.GetInt( "PLAYER_ASSIST_" + blood );
		// Two tests must both pass. First, the count must be at least 10 above the value recorded
		// at the last popup. Second, the int overload of Random.Range excludes its max and returns
		// 0 to 10, so only 9 or 10 pass, 2 chances in 11. Example: recorded 20 and current 30 pass
		// the first test; if the roll is 9, 30 is recorded and the next popup needs 40.
		if( player_assist >= ( player_assist_temp + 10 ) && Random.Range( 0, 10 + 1 ) >= 9 ) {		
			// Raising the recorded value is what spaces popups at least 10 assists apart.
			EncryptedPlayerPrefs.SetInt( "PLAYER_ASSIST_TEMP", player_assist );
			
			// Resources.Load returns an Object, so the clone is cast with as, which gives null
			// instead of throwing when the result is not a GameObject.
			GameObject popup_Player_Rank = Instantiate( Resources.Load("Popup_Best_Player"), Vector3.zero, Quaternion.identity ) as GameObject;	
			NGUITools.AddChild_NoCreateObject( HUDRoot_Popup.go, popup_Player_Rank );
		}
		
		// Set_Facebook writes to label, so label has to be assigned.
		Set_Facebook();
	}
	
	// Hunting Button
	public void Button_Hunting() { gameObject.SendMessage( "Move_Scene", "WolfOnline_Select_Wolf", SendMessageOptions.DontRequireReceiver ); }
	
	// More Button
	public void Button_More() { Application.OpenURL( "market://search?q=pub:braraNix" ); }
	
	// SNS Button
	public void Button_SNS() {
		// Both branches pass an empty first argument and the same final true; only the text
		// language differs, Korean for a Korean system language and English for every other.
		if( Application.systemLanguage == SystemLanguage.Korean ) {
			EtceteraAndroid.showEmailComposer( "", "울프 온라인 다운로드 URL https://play.google.com/store/apps/details?id=com.braraNix.WolfOnline", "다운로드 URL https://play.google.com/store/apps/details?id=com.braraNix.WolfOnline", true );
		}else {
			EtceteraAndroid.showEmailComposer( "", "Wolf Online Download URL https://play.google.com/store/apps/details?id=com.braraNix.WolfOnline", "Download URL https://play.google.com/store/apps/details?id=com.braraNix.WolfOnline", true );
		}
	}
	// Facebook SNS Button
	public void Button_Facebook() { Application.OpenURL( "https://www.facebook.com/wolfonlinegame" ); }
	
	// Option Button
	public void Button_Option() { gameObject.SendMessage( "Move_Scene", "WolfOnline_Option", SendMessageOptions.DontRequireReceiver ); }
	
	// Point Shop
	public void Button_Point_Shop() { gameObject.SendMessage( "Move_Scene", "WolfOnline_Shop_Point", SendMessageOptions.DontRequireReceiver ); }
	
	/// <summary>
	/// Languages are tested in a fixed order. Both Chinese variants share one string, and any
	/// unlisted language gets the same text as the English branch.
	/// </summary>
	private void Set_Facebook()
	{
		if( Application.systemLanguage == SystemLanguage.Korean ) {
			label.SetText( "페이스북 친구추가 하시면 게임정보를 받을 수 있습니다." );
		}else if( Application.systemLanguage == SystemLanguage.English ) {
			label.SetText( "You can receive game information if you add us on Facebook" );
		}else if( Application.systemLanguage == SystemLanguage.French ) {
			label.SetText( "Ajouter des amis sur Facebook, recevoir des informations sur le jeu." );
		}else if( Application.systemLanguage == SystemLanguage.Russian ) {
			label.SetText( "Если вы добавите в друзья фейсбука,сможете получить информацию об игре." );
		}else if( Application.systemLanguage == SystemLanguage.Italian ) {
			label.SetText( "Puoi ricevere informazione sul gioco aggiungendoci su Facebook." );
		}else if( Application.systemLanguage == SystemLanguage.Spanish ) {
			label.SetText( "Cuando se agrega un amigo de facebook usted recibe informacion del juego" );
		}else if( Application.systemLanguage == SystemLanguage.German ) {
			label.SetText( "Auf Facebook können Sie mehre Informationen haben." );
		}else if( Application.systemLanguage == SystemLanguage.Portuguese ) {
			label.SetText( "Você pode receber informações do jogo se você nos adicionar no Facebook" );
		}else if( Application.systemLanguage == SystemLanguage.Turkish ) {
			label.SetText( "Facebook arkadaşlarınızı eklerseniz oyun bilgilerini alabilirsiniz" );
		}else if( Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.ChineseSimplified ) {
			label.SetText( "歡迎到我們的臉書觀看所有的遊戲資訊哦" );
		}else {
			label.SetText( "You can receive game information if you add us on Facebook" );
		}
	}
}
