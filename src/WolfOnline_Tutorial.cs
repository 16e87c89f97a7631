/*
 * Runs a step-by-step tutorial. Start refills the EncryptedPlayerPrefs key table, turns off every
 * object in tutorial and shows step 0. Each Button_Touch_Screen call adds one to tutorial_cur and
 * passes the new value to Set_Tutorial. Set_Tutorial switches on tutorial[count] when that index
 * exists and sets label to that step's text in the device language, with English as the fallback.
 * Step 9 shows no text; it stores a first-time flag and sends Move_Scene with a map chosen from
 * the stored blood value.
 */
using UnityEngine;

public class WolfOnline_Tutorial : MonoBehaviour
{
	/// <summary>
	/// Set_Tutorial writes to this for counts 0 to 8 and leaves it unchanged from 9 on.
	/// </summary>
	public UILabel label;
	/// <summary>
	/// Step objects in display order. After Start, entries are only ever switched on, so each shown
	/// step stays active while later ones appear.
	/// </summary>
	public GameObject[] tutorial;
	/// <summary>
	/// Starts at 0 by field default and only grows. It serves both as the step number and as the
	/// index into tutorial.
	/// </summary>
	private int tutorial_cur;
	
	private void Start()
	{
		// Refilled with the same entries and order as WolfOnline_Main.Start, ahead of the
		// EncryptedPlayerPrefs write at step 9.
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
		
		// Turns off any step left active in the scene, so only tutorial[0] is visible after the
		// next call. A null entry in the array would throw here.
		foreach( GameObject o in tutorial ) { o.SetActive( false ); }
		
		// tutorial_cur is still 0 here, so this shows the first object and the opening text.
		Set_Tutorial( tutorial_cur );
	}
	
	/// <summary>
	/// Example: the ninth touch takes tutorial_cur from 8 to 9 and starts the scene move. A tenth
	/// touch gives 10, which no branch matches, so only the counter changes.
	/// </summary>
	public void Button_Touch_Screen()
	{
		tutorial_cur ++;
		Set_Tutorial( tutorial_cur );
	}
	
	private void Set_Tutorial( int count )
	{
		// The bounds check lets counts beyond the array still run their text branch. With 9
		// objects, count 9 activates nothing but still loads the map.
		if( tutorial.Length > count ) { tutorial[ count ].SetActive( true ); }
		
		// Every step branch tests the same languages in the same order. Both Chinese variants
		// share one string, and every other language, SystemLanguage.Chinese included, falls to
		// the English text.
		if( count == 0 ) {
			if( Application.systemLanguage == SystemLanguage.Korean ) {
				label.SetText( "듀토리얼을 시작합니다." + " 화면을 터치하세요." );
			}else if( Application.systemLanguage == SystemLanguage.English ) {
				label.SetText( "The tutorial will start." + " Please touch the screen." );
			}else if( Application.systemLanguage == SystemLanguage.French ) {
				// Concatenating string constants yields one constant string, so the split has no
				// effect on the text shown.
				label.SetText( "Commencer maintenant une session de tutorat." + " Merci de toucher l’" + "écran." );
			}else if( Application.systemLanguage == SystemLanguage.Russian ) {
				label.SetText( "Практика начинается." + "Нажмите на экран." );
			}else if( Application.systemLanguage == SystemLanguage.Italian ) {
				label.SetText( "Inizieremo l’" + "istruzione. Vi preghiamo di toccare lo schermo." );
			}else if( Application.systemLanguage == SystemLanguage.Spanish ) {
				label.SetText( "Inicio de tutoria." + " Por favor toque la pantalla." );
			}else if( Application.systemLanguage == SystemLanguage.German ) {
				label.SetText( "Anleitung wire beginnen." + " Bitte berühren Sie Bildfläche." );
			}else if( Application.systemLanguage == SystemLanguage.Portuguese ) {
				label.SetText( "Vamos começar o tutorial." + " Por favor, toque na tela." );
			}else if( Application.systemLanguage == SystemLanguage.Turkish ) {
				label.SetText( "Öğretici başlayacak." + " Ekrana dokununuz" );
			}else if( Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.ChineseSimplified ) {
				label.SetText( "碰觸螢幕就可以開始遊戲導覽囉" );
			}else {
				// Each final else repeats the English text, so an unlisted language never leaves
				// the previous step's text on screen.
				label.SetText( "The tutorial will start." + " Please touch the screen." );
			}
		}else if( count == 1 ) {
			if( Application.systemLanguage == SystemLanguage.Korean ) {
				label.SetText( "이동 버튼입니다." );
			}else if( Application.systemLanguage == SystemLanguage.English ) {
				label.SetText( "You can move if you press this button." );
			}else if( Application.systemLanguage == SystemLanguage.French ) {
				label.SetText( "Bouton:" + " se déplacer" );
			}else if( Application.systemLanguage == SystemLanguage.Russian ) {
				label.SetText( "Это кнопка движения." );
			}else if( Application.systemLanguage == SystemLanguage.Italian ) {
				label.SetText( "Puoi muovere premendo questo tasto." );
			}else if( Application.systemLanguage == SystemLanguage.Spanish ) {
				label.SetText( "El boton de movimiento." );
			}else if( Application.systemLanguage == SystemLanguage.German ) {
				label.SetText( "Mit diesem Knopf können Sie sich bewegen." );
			}else if( Application.systemLanguage == SystemLanguage.Portuguese ) {
				label.SetText( "Você pode mover se você pressionar este botão." );
			}else if( Application.systemLanguage == SystemLanguage.Turkish ) {
				label.SetText( "Git Butonu" );
			}else if( Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.ChineseSimplified ) {
				label.SetText( "只要按下這個按鈕就能移動了哦" );
			}else {
				label.SetText( "You can move if you press this button." );
			}
		}else if( count == 2 ) {
			if( Application.systemLanguage == SystemLanguage.Korean ) {
				label.SetText( "누르고있으면 공격하는 공격버튼입니다." );
			}else if( Application.systemLanguage == SystemLanguage.English ) {
				label.SetText( "You can attack others if you keep holding this button." );
			}else if( Application.systemLanguage == SystemLanguage.French ) {
				label.SetText( "Bouton:" + " attaquer, lorsque vous appuyez dessus." );
			}else if( Application.systemLanguage == SystemLanguage.Russian ) {
				label.SetText( "Это кнопка атаковать,когда жмёте и держите." );
			}else if( Application.systemLanguage == SystemLanguage.Italian ) {
				label.SetText( "Puoi attaccare agli altri tenendo pressato questo tasto." );
			}else if( Application.systemLanguage == SystemLanguage.Spanish ) {
				label.SetText( "mantenga pulsando el boton de ataque." );
			}else if( Application.systemLanguage == SystemLanguage.German ) {
				label.SetText( "Diesen Knopf drückend können Sie angriffen." );
			}else if( Application.systemLanguage == SystemLanguage.Portuguese ) {
				label.SetText( "Você pode atacar os outros se você" + " segurar este botão" );
			}else if( Application.systemLanguage == SystemLanguage.Turkish ) {
				label.SetText( "Saldırmak için butona basılı tutun" );
			}else if( Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.ChineseSimplified ) {
				label.SetText( "只要按住這個按鈕就能進行攻擊了哦" );
			}else {
				label.SetText( "You can attack others if you keep holding this button." );
			}
		}else if( count == 3 ) {
			if( Application.systemLanguage == SystemLanguage.Korean ) {
				label.SetText( "늑대동료들을 부르거나 이동하는 버튼입니다." );
			}else if( Application.systemLanguage == SystemLanguage.English ) {
				label.SetText( "You can call your wolf friends or move" );
			}else if( Application.systemLanguage == SystemLanguage.French ) {
				label.SetText( "Bouton: appeler vos amis ou se déplacer." );
			}else if( Application.systemLanguage == SystemLanguage.Russian ) {
				label.SetText( "Это кнопка позвать волков-друзей или двигнуть." );
			}else if( Application.systemLanguage == SystemLanguage.Italian ) {
				label.SetText( "Puoi chiamare i tuoi compagni lupi o muovere premendo questo tasto." );
			}else if( Application.systemLanguage == SystemLanguage.Spanish ) {
				label.SetText( "Boton de movimiento y para llamar otro lobo." );
			}else if( Application.systemLanguage == SystemLanguage.German ) {
				label.SetText( "Mit diesem Knopf könne" + " Sie Freunde rufen oder sich bewegen." );
			}else if( Application.systemLanguage == SystemLanguage.Portuguese ) {
				label.SetText( "Você pode chamar seus lobos amigos ou mover, se você pressionar este botão." );
			}else if( Application.systemLanguage == SystemLanguage.Turkish ) {
				label.SetText( "Kurt arkadaşalarını çağırma butonu" );
			}else if( Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.ChineseSimplified ) {
				label.SetText( "只要按下這個按鈕，你就能呼喚你的同伴囉" );
			}else {
				label.SetText( "You can call your wolf friends or move" );
			}
		}else if( count == 4 ) {
			if( Application.systemLanguage == SystemLanguage.Korean ) {
				label.SetText( "채팅 온오프/입력 버튼입니다." );
			}else if( Application.systemLanguage == SystemLanguage.English ) {
				label.SetText( "You can view chatting on-off/input mode" );
			}else if( Application.systemLanguage == SystemLanguage.French ) {
				label.SetText( "Bouton:" + " pour activer/désactiver le chat" );
			}else if( Application.systemLanguage == SystemLanguage.Russian ) {
				label.SetText( "Это кнопка он/оф чата." );
			}else if( Application.systemLanguage == SystemLanguage.Italian ) {
				label.SetText( "Puoi vedere il chatting on-off e la modalità input premendo questo tasto." );
			}else if( Application.systemLanguage == SystemLanguage.Spanish ) {
				label.SetText( "charla dentro y fuera" + "/boton de entrada." );
			}else if( Application.systemLanguage == SystemLanguage.German ) {
				label.SetText( "Mit diesem Knopf können Sie Chat an/aus machen." );
			}else if( Application.systemLanguage == SystemLanguage.Portuguese ) {
				label.SetText( "Este botão é para o chat, se você pressionar " + "este botão." );
			}else if( Application.systemLanguage == SystemLanguage.Turkish ) {
				label.SetText( "Sohbet, açma/kapama/giriş butonu" );
			}else if( Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.ChineseSimplified ) {
				label.SetText( "只要按下這個按鈕，你就能開啟或關閉對話模式了哦" );
			}else {
				label.SetText( "You can view chatting on-off/input mode" );
			}
		}else if( count == 5 ) {
			if( Application.systemLanguage == SystemLanguage.Korean ) {
				label.SetText( "늑대 정보 및 스킬을" + " 를 보는 버튼입니다." );
			}else if( Application.systemLanguage == SystemLanguage.English ) {
				label.SetText( "You can view wolf information and skills" );
			}else if( Application.systemLanguage == SystemLanguage.French ) {
				label.SetText( "Bouton: pour regarder les compétences de chacun des loups." );
			}else if( Application.systemLanguage == SystemLanguage.Russian ) {
				label.SetText( "Это кнопка смотреть информацию о волках и их навыке" );
			}else if( Application.systemLanguage == SystemLanguage.Italian ) {
				label.SetText( "Puoi vedere le informazioni e le abilità del lupo premendo questo tasto." );
			}else if( Application.systemLanguage == SystemLanguage.Spanish ) {
				label.SetText( "Boton de informacion Lobo y puede ver habilidades." );
			}else if( Application.systemLanguage == SystemLanguage.German ) {
				label.SetText( "Mit diesem Knopf können Sie Information über Wolf und" + " Fähigkeit sehen." );
			}else if( Application.systemLanguage == SystemLanguage.Portuguese ) {
				label.SetText( "Você pode ver as informações e habilidades do lobo, se você pressionar este botão." );
			}else if( Application.systemLanguage == SystemLanguage.Turkish ) {
				label.SetText( "Kurt bilgi ve yeteneklerini görme butonu" );
			}else if( Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.ChineseSimplified ) {
				label.SetText( "只要按下這個按鈕，你就能檢視所有狼的資訊及能力哦" );
			}else {
				label.SetText( "You can view wolf information and skills" );
			}
		}else if( count == 6 ) {
			if( Application.systemLanguage == SystemLanguage.Korean ) {
				label.SetText( "포인트 보기/이동하는 버튼입니다." );
			}else if( Application.systemLanguage == SystemLanguage.English ) {
				label.SetText( "You can move to the point shop" );
			}else if( Application.systemLanguage == SystemLanguage.French ) {
				label.SetText( "Bouton : se déplacer pour l'achat de points" );
			}else if( Application.systemLanguage == SystemLanguage.Russian ) {
				label.SetText( "Это кнопка перейти или смотреть очка." );
			}else if( Application.systemLanguage == SystemLanguage.Italian ) {
				label.SetText( "Puoi spostare al negozio di punteggi." );
			}else if( Application.systemLanguage == SystemLanguage.Spanish ) {
				label.SetText( "Ver punto/movimiento de boton" );
			}else if( Application.systemLanguage == SystemLanguage.German ) {
				label.SetText( "Mit diesem Knopf können Sie in" + " die Pointshop gehen." );
			}else if( Application.systemLanguage == SystemLanguage.Portuguese ) {
				label.SetText( "Você pode ver seus pontos ou mover, se você" + " pressionar este botão." );
			}else if( Application.systemLanguage == SystemLanguage.Turkish ) {
				label.SetText( "Puan bilgileri, puan satın almaya gidebilirsiniz" );
			}else if( Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.ChineseSimplified ) {
				label.SetText( "只要按下這個按鈕，你就能進到商店囉" );
			}else {
				label.SetText( "You can move to the point shop" );
			}
		}else if( count == 7 ) {
			if( Application.systemLanguage == SystemLanguage.Korean ) {
				label.SetText( "전체맵을 보는 버튼입니다." );
			}else if( Application.systemLanguage == SystemLanguage.English ) {
				label.SetText( "You can view the entire map." );
			}else if( Application.systemLanguage == SystemLanguage.French ) {
				label.SetText( "Bouton: regarder le plan détaillé." );
			}else if( Application.systemLanguage == SystemLanguage.Russian ) {
				label.SetText( "Это кнопка смотреть всю карту" );
			}else if( Application.systemLanguage == SystemLanguage.Italian ) {
				label.SetText( "Puoi vedere la mappa intera." );
			}else if( Application.systemLanguage == SystemLanguage.Spanish ) {
				label.SetText( "Boton par aver el mapa complete." );
			}else if( Application.systemLanguage == SystemLanguage.German ) {
				label.SetText( "Mit diesem Knopf können Sie die" + " ganze Landkarte sehen" );
			}else if( Application.systemLanguage == SystemLanguage.Portuguese ) {
				label.SetText( "Você pode ver todo o mapa." );
			}else if( Application.systemLanguage == SystemLanguage.Turkish ) {
				label.SetText( "Tüm haritayı görme butonu" );
			}else if( Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.ChineseSimplified ) {
				label.SetText( "你可以檢視完整的地圖" );
			}else {
				label.SetText( "You can view the entire map." );
			}
		}else if( count == 8 ) {
			if( Application.systemLanguage == SystemLanguage.Korean ) {
				label.SetText( "튜토리얼을 종료합니다." + " 늑대동료들을 만나보세요." );
			}else if( Application.systemLanguage == SystemLanguage.English ) {
				label.SetText( "The tutorial will end." + " Meet your wolf friends now." );
			}else if( Application.systemLanguage == SystemLanguage.French ) {
				label.SetText( "Arrêter la session tutorat." + " Jouer maintenant au jeu des loups." );
			}else if( Application.systemLanguage == SystemLanguage.Russian ) {
				label.SetText( "Практика заканчивается." + "Встретьте волков-друзей сейчас" );
			}else if( Application.systemLanguage == SystemLanguage.Italian ) {
				label.SetText( "Termineremo l’" + "istruzione. Adesso puoi incontrare i tuoi compagni lupi." );
			}else if( Application.systemLanguage == SystemLanguage.Spanish ) {
				label.SetText( "terminacion de tutorial." + "Ahora mismo conosca a los amigos lobos." );
			}else if( Application.systemLanguage == SystemLanguage.German ) {
				label.SetText( "Anleitung wird beenden. Begegnen Sie sofort Ihre Wölfefreunde." );
			}else if( Application.systemLanguage == SystemLanguage.Portuguese ) {
				label.SetText( "Vamos acabar com o tutorial. Conheça seus lobos amigos agora." );
			}else if( Application.systemLanguage == SystemLanguage.Turkish ) {
				label.SetText( "Öğreticiyi kapat. Şimdi hemen kurt arkadaşlarınızla buluşunuz" );
			}else if( Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.ChineseSimplified ) {
				label.SetText( "遊戲導覽結束囉~見見你的狼伙伴吧" );
			}else {
				label.SetText( "The tutorial will end." + " Meet your wolf friends now." );
			}
		}else if( count == 9 ) {
			// Stored before the scene move is requested, so the flag is set even if no receiver
			// handles Move_Scene.
			EncryptedPlayerPrefs.SetInt( "WOLFONLINE_SELECT_WOLF_FIRST_FLAG", 1 );
			
			// Read through PlayerPrefs directly, which returns 0 for a missing key; the value is
			// then compared with Color_Blood members.
			int blood			= PlayerPrefs.GetInt( "WOLF_BLOOD" );
			// Mountain is the default, so Brown and any value matching none of the three members
			// both load it. Example: a value equal to (int)Color_Blood.Red loads
			// WolfOnline_Map_Wild.
			string map_name		= "WolfOnline_Map_Mountain";
			if( blood == (int)Color_Blood.Brown ) { map_name = "WolfOnline_Map_Mountain"; }
			else if( blood == (int)Color_Blood.White ) { map_name = "WolfOnline_Map_Snow"; }
			else if( blood == (int)Color_Blood.Red ) { map_name = "WolfOnline_Map_Wild"; }
			// With DontRequireReceiver, nothing happens and no error is raised if no component on
			// this GameObject has Move_Scene.
			gameObject.SendMessage( "Move_Scene", map_name, SendMessageOptions.DontRequireReceiver );
		}
	}
}
