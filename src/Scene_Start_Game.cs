/*
 * Drives a character-select screen with four save slots kept in PlayerPrefs and
 * EncryptedPlayerPrefs. Awake sets the encryption keys, may show a pending interstitial ad,
 * destroys the banner and resets per-session flags. Start then chooses a slot, either the one
 * remembered in START_CHARACTER or the first saved one. Slot clicks go through
 * Set_Start_Character, which switches the buttons, the info label and the 3D model. Start_Button,
 * Delete_Character and Hack_Check read the chosen slot indices back, and the plain and encrypted
 * copies of grade, ID and stat levels are compared to set the PASS flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class Scene_Start_Game : MonoBehaviour
{
	/// <summary>
	/// Spawn points indexed 0..3, chosen by the model's layer in Get_Respawn.
	/// </summary>
	public Transform[] respawn_players;
	public UISprite[] sprite_camp;
	public UILabel label_content_camp;
	public UILabel label_camp;		
	private GameObject player_character;
	/// <summary>
	/// Slot whose model and camp text are shown. It only moves to slots that hold a saved
	/// character.
	/// </summary>
	private int character_focus;
	/// <summary>
	/// Set once a saved slot has been chosen. While false, Create_Character and Set_Label_Content
	/// do nothing.
	/// </summary>
	private bool start_character_focus_flag;
	/// <summary>
	/// One toggle per slot, indexed like the slot numbers 0..3.
	/// </summary>
	public UIToggle[] toggle_focus;
	/// <summary>
	/// Last slot the player clicked, which may be empty. Start_Button, Delete_Button and
	/// Delete_Character act on this slot rather than on character_focus.
	/// </summary>
	private int click_focus;	
	/// <summary>
	/// Delete confirmation instance. While it is non-null and not destroyed, the guarded buttons
	/// return early.
	/// </summary>
	private GameObject popup;
	public GameObject button_start;
	public GameObject button_create;
	public GameObject button_delete;
	public GameObject button_pointshop;
	public GameObject button_friend;
	public UILabel label_character_info;
	public UILabel label_facebook;
	private void Awake()
	{				
		// Must be set before any EncryptedPlayerPrefs read, so it runs first in Awake, ahead of
		// Start's comparisons.
		EncryptedPlayerPrefs.keys = new string[21]
		{
			"KEY_PLACEHOLDER_01",
			"KEY_PLACEHOLDER_02",
			"KEY_PLACEHOLDER_03",
			"KEY_PLACEHOLDER_04",
			"KEY_PLACEHOLDER_05",							
			"KEY_PLACEHOLDER_06",
			"KEY_PLACEHOLDER_07",
			"KEY_PLACEHOLDER_08",
			"KEY_PLACEHOLDER_09",
			"KEY_PLACEHOLDER_10",
			"KEY_PLACEHOLDER_11",
			"KEY_PLACEHOLDER_12",
			"KEY_PLACEHOLDER_13",
			"KEY_PLACEHOLDER_14",
			"KEY_PLACEHOLDER_15",
			"KEY_PLACEHOLDER_16",
			"KEY_PLACEHOLDER_17",
			"KEY_PLACEHOLDER_18",
			"KEY_PLACEHOLDER_19",
			"KEY_PLACEHOLDER_20",
			"KEY_PLACEHOLDER_21"
		};			

		// A positive value asks for one interstitial on entering this scene. It is cleared before
		// showing, so a failed or unloaded ad is not retried on the next entry.
		int interstitial_flag = PlayerPrefs.GetInt("ADMOB_INTERTITIAL");
		Debug.Log("Admob_Interstitial.interstitial_end: "+Admob_Interstitial.interstitial_end);
		if(interstitial_flag > 0)
		{
			PlayerPrefs.SetInt("ADMOB_INTERTITIAL",0);
			if(Admob_Interstitial.interstitial_end != null)
			{
				if(Admob_Interstitial.interstitial_end.IsLoaded())
				{
					Admob_Interstitial.interstitial_end.Show();
				}
			}
		}
		if(Admob.bannerView != null)
		{
			Admob.bannerView.Destroy();
		}		
		// Init_Data runs on every entry, so boss mode and friend-search scene hand-off values
		// never survive into this screen.
		Init_Data();
		Set_Label_Facebook();
	}
	private void Init_Data()
	{
		PlayerPrefs.SetInt("BOSS_MODE",0);
		PlayerPrefs.SetInt("BOSS_SINGLE_FLAG",0);
		
		PlayerPrefs.SetString ("SEARHC_FRIEND_MOVE_SCENE_appVersion", string.Empty);
		PlayerPrefs.SetInt ("SEARHC_FRIEND_MOVE_SCENE", 0);
		PlayerPrefs.SetString ("SEARHC_FRIEND_MOVE_SCENE_room",string.Empty);
	}
	private void Start()
	{				
		label_camp.text = string.Empty;
		label_content_camp.text = string.Empty;
		// Stored as slot+1, so 0 means no remembered slot. For example, 3 selects slot 2.
		int start_character_focus = PlayerPrefs.GetInt("START_CHARACTER");
		Debug.Log ("character_focus: "+character_focus);
		if(start_character_focus > 0)
		{
			start_character_focus_flag = true;
			character_focus = start_character_focus-1;
			click_focus = character_focus;
			label_character_info.text = "ID: "+EncryptedPlayerPrefs.GetString("USER_ID_" + click_focus)+"     LV: "+PlayerPrefs.GetInt("_PLAYER_GRADE_" + click_focus);
		}
		// Must follow the remembered-slot block, because start_character_focus_flag being true
		// keeps Set_Start_Characters from overriding character_focus.
		Set_Start_Characters();
		Debug.Log ("character_focus: "+character_focus);
		// When no slot is saved, character_focus is still 0, so the first toggle is selected. The
		// model and camp text stay empty because the flag is false.
		toggle_focus[character_focus].value = true;
		int lv = PlayerPrefs.GetInt("DATA_CAMP_" + character_focus);
		string name = Get_Character(lv);
		int level = PlayerPrefs.GetInt("DATA_CHARACTER_" + character_focus);
		Set_Label_Content(lv);
		Create_Character(name + level);

		// Both keys expand to "PLAYER_GRADE_n" and "_PLAYER_GRADE_n" for slot n. A mismatch
		// between the encrypted and plain copies marks PASS = 1.
		int PLAYER_GRADE_EncryptedPlayerPrefs = EncryptedPlayerPrefs.GetInt("PLAYER_GRADE"+"_"+click_focus);
		int PLAYER_GRADE_PlayerPrefs = PlayerPrefs.GetInt("_PLAYER_GRADE"+"_"+click_focus);
		
		Debug.Log ("PLAYER_GRADE_EncryptedPlayerPrefs : "+PLAYER_GRADE_EncryptedPlayerPrefs);
		Debug.Log ("PLAYER_GRADE_PlayerPrefs: "+PLAYER_GRADE_PlayerPrefs);
		
		if(PLAYER_GRADE_EncryptedPlayerPrefs != PLAYER_GRADE_PlayerPrefs)
		{
			Debug.Log("++++++++++++++++++++++++++++++++++++++++++++HACKER PLAYER_GRADE_EncryptedPlayerPrefs");
			Debug.Log("++++++++++++++++++++++++++++++++++++++++++++HACKER PLAYER_GRADE_EncryptedPlayerPrefs");
			EncryptedPlayerPrefs.SetInt("PASS",1);
		}	
			
		string PLAYER_ID_EncryptedPlayerPrefs = EncryptedPlayerPrefs.GetString("USER_ID"+"_"+click_focus);
		string PLAYER_ID_PlayerPrefs = PlayerPrefs.GetString("_USER_ID"+"_"+click_focus);
			
		// The ID is compared only when the encrypted ID is non-empty, so a slot with no stored ID
		// never sets PASS here.
		if(PLAYER_ID_EncryptedPlayerPrefs.Length > 0)
		{
			if(PLAYER_ID_EncryptedPlayerPrefs != PLAYER_ID_PlayerPrefs)
			{
				Debug.Log("++++++++++++++++++++++++++++++++++++++++++++HACKER PLAYER_ID_EncryptedPlayerPrefs");
				Debug.Log("++++++++++++++++++++++++++++++++++++++++++++HACKER PLAYER_ID_EncryptedPlayerPrefs");
				EncryptedPlayerPrefs.SetInt("PASS",1);
			}
		}
	}			
	/// <summary>
	/// Scans slots 0..3 using DATA_SAVE_n &gt; 0 as the saved marker. Saved slots get their camp
	/// icon, and empty ones have their icon hidden.
	/// </summary>
	private void Set_Start_Characters()
	{							
		for(int a=0;4 > a;a++)
		{
			int start_character_flag = PlayerPrefs.GetInt("DATA_SAVE_" + a);
			if(start_character_flag > 0)
			{					
				int lv = PlayerPrefs.GetInt("DATA_CAMP_" + a);
				sprite_camp[a].spriteName = Get_Icon_SpriteName(lv);
				// Without a remembered slot, the first saved slot wins. Setting the flag right
				// after keeps later saved slots from moving the focus.
				if(!start_character_focus_flag)
				{
					character_focus = a;
					click_focus = a;					
					label_character_info.text = "ID: "+EncryptedPlayerPrefs.GetString("USER_ID_" + click_focus)+"     LV: "+PlayerPrefs.GetInt("_PLAYER_GRADE_" + click_focus);
				}
				start_character_focus_flag = true;
			}
			else
			{
				sprite_camp[a].enabled = false;
			}
		}
		// Chooses between the button set for play, friend, delete and shop, and the create-only
		// set.
		if(start_character_focus_flag)
		{					
			button_start.SetActive(true);
			button_create.SetActive(false);
			button_friend.SetActive(true);
			button_delete.SetActive(true);						
			button_pointshop.SetActive(true);	
		}
		else
		{					
			button_start.SetActive(false);
			button_create.SetActive(true);			
			button_friend.SetActive(false);
			button_delete.SetActive(false);	
			button_pointshop.SetActive(false);					
			label_character_info.text = string.Empty;
		}		
	}
	/// <summary>
	/// Handles a click on slot focus. It is ignored while a popup is open.
	/// </summary>
	private void Set_Start_Character(int focus)
	{
		if(popup)
		{
			return;
		}
		// Recorded before the empty check, so Start_Button on an empty slot knows where to create
		// the character.
		click_focus = focus;
		int start_character_flag = PlayerPrefs.GetInt("DATA_SAVE_" + focus);
		// On an empty slot, the previously shown model and camp text are left in place, and
		// character_focus keeps its old value.
		if(start_character_flag == 0)
		{						
			button_start.SetActive(false);
			button_create.SetActive(true);			
			button_friend.SetActive(false);
			button_delete.SetActive(false);	
			button_pointshop.SetActive(false);		
			label_character_info.text = string.Empty;
			return;
		}
		else
		{
			button_start.SetActive(true);
			button_create.SetActive(false);			
			button_friend.SetActive(true);
			button_delete.SetActive(true);		
			button_pointshop.SetActive(true);
		}							
		character_focus = focus;			
				
		label_character_info.text = "ID: "+EncryptedPlayerPrefs.GetString("USER_ID_" + click_focus)+"     LV: "+PlayerPrefs.GetInt("_PLAYER_GRADE_" + click_focus);

		int lv = PlayerPrefs.GetInt("DATA_CAMP_" + character_focus);
		string name = Get_Character(lv);
		int level = PlayerPrefs.GetInt("DATA_CHARACTER_" + character_focus);
		Set_Label_Content(lv);
		Create_Character(name + level);		
	}	
	/// <summary>
	/// Maps camp 0..3 to icon names. This is not the same order as the camp numbers; camp 2, for
	/// example, gives "icon_01". Other values give null.
	/// </summary>
	private string Get_Icon_SpriteName(int camp)
	{
		if(camp == 0)
		{
			return "icon_02";
		}
		else if(camp == 1)
		{
			return "icon_03";
		}
		else if(camp == 2)
		{
			return "icon_01";
		}
		else if(camp == 3)
		{
			return "icon_04";
		}
		else
		{
			return null;
		}
	}
	/// <summary>
	/// Gives the model-name prefix for a camp. Create_Character then appends DATA_CHARACTER_n, so
	/// camp 1 with value 2 loads "dwarf_2".
	/// </summary>
	private string Get_Character(int camp_focus)
	{		
		if(camp_focus == 0)
		{
			return "barbarian_";
		}
		else if(camp_focus == 1)
		{
			return "dwarf_";
		}
		else if(camp_focus == 2)
		{
			return "FH_Knights_";
		}
		else if(camp_focus == 3)
		{
			return "Troll_";
		}
		return "barbarian_1";
	}
	// Update is called once per frame
	void Update ()
	{
	}	
	/// <summary>
	/// LayerMask converts to its int value here, so this compares the model's layer index with each
	/// named layer's index. A layer not in the list returns null.
	/// </summary>
	private Transform Get_Respawn(LayerMask _LayerMask)
	{
		if(_LayerMask == LayerMask.NameToLayer("Player"))
		{
			return respawn_players[0];
		}
		else if(_LayerMask == LayerMask.NameToLayer("Player_1"))
		{
			return respawn_players[1];
		}
		else if(_LayerMask == LayerMask.NameToLayer("Player_2"))
		{
			return respawn_players[2];
		}
		else if(_LayerMask == LayerMask.NameToLayer("Player_3"))
		{
			return respawn_players[3];
		}
		else
		{
			return null;
		}
	}		
	/// <summary>
	/// Does nothing until a saved slot is chosen. Only one model exists at a time, because the
	/// previous one is destroyed first.
	/// </summary>
	private void Create_Character(string character)
	{			
		if(!start_character_focus_flag)
		{
			return;
		}		
		if(player_character)
		{
			DestroyImmediate(player_character);
		}
		// Loads the prefab from Resources under "Players/model/", then moves it to the spawn point
		// that matches the layer set on that prefab.
		player_character = (GameObject)Instantiate( Resources.Load( "Players/model/"+character , typeof(GameObject) ) , Vector3.zero, Quaternion.identity);
		Debug.Log("player_character :"+player_character);
		Transform respawn = Get_Respawn((LayerMask)(player_character.gameObject.layer));
		player_character.transform.position = respawn.position;
		player_character.transform.rotation = respawn.rotation;					
	}
	public void Button_PointShop()
	{					
		Debug.Log("Button_PointShop");
		if(popup)
		{
			return;
		}		
		// Saves slot+1 so that returning to this scene reselects the same slot through Start.
		PlayerPrefs.SetInt("START_CHARACTER",(character_focus + 1));
		// Scene changes go through SendMessage to a Move_Scene method on this GameObject. With
		// DontRequireReceiver, a missing receiver is silently ignored.
		this.gameObject.SendMessage("Move_Scene","4Force Online Shop Point",SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// The four Create_Character_n handlers only pass their slot number to Set_Start_Character.
	/// </summary>
	public void Create_Character_0()
	{				
		Debug.Log("Create Character_0");
		Set_Start_Character(0);
	}
	public void Create_Character_1()
	{				
		Debug.Log("Create Character_1");
		Set_Start_Character(1);
	}
	public void Create_Character_2()
	{		
		Debug.Log("Create Character_2");		
		Set_Start_Character(2);
	}
	public void Create_Character_3()
	{				
		Debug.Log("Create Character_3");		
		Set_Start_Character(3);
	}
	
	public void Start_Button()
	{				
		Debug.Log("Start_Button");		
		if(popup)
		{
			return;
		}
		int start_flag = PlayerPrefs.GetInt("DATA_SAVE_" + click_focus);
		Debug.Log("DATA_SAVE_FLAG: "+start_flag);
		// For an empty slot, the target slot and a return flag are saved before opening camp
		// selection.
		if(start_flag == 0)
		{
			PlayerPrefs.SetInt("CREATE_PLAYER_SAVE_POSITION",click_focus);
			PlayerPrefs.SetInt("START_GAME_BACK_FLAG",1);
			this.gameObject.SendMessage("Move_Scene","4Force Online Select Camp",SendMessageOptions.DontRequireReceiver);			
		}
		else
		{									
			// Must be written before Hack_Check, which reads START_CHARACTER back and subtracts 1
			// to find the slot.
			PlayerPrefs.SetInt("START_CHARACTER",(character_focus + 1));					
			Hack_Check();
			int lv = PlayerPrefs.GetInt("DATA_CAMP_" + character_focus);
			// Camp 0..3 chooses the scene to load. Any other camp value sends no message, and the
			// player stays on this screen.
			if(lv == 0)
			{
				this.gameObject.SendMessage("Move_Scene","4Force Online Barbarian's Wood",SendMessageOptions.DontRequireReceiver);
			}
			else if(lv == 1)
			{	
				this.gameObject.SendMessage("Move_Scene","4Force Online Dwarf's Town",SendMessageOptions.DontRequireReceiver);
			}
			else if(lv == 2)
			{
				this.gameObject.SendMessage("Move_Scene","4Force Online knights's field",SendMessageOptions.DontRequireReceiver);
			}
			else if(lv == 3)
			{
				this.gameObject.SendMessage("Move_Scene","4Force Online Troll's Stone",SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	public void Delete_Button()
	{		
		Debug.Log("Delete_Button");		
		if(popup)
		{
			return;
		}
		int start_flag = PlayerPrefs.GetInt("DATA_SAVE_" + click_focus);
		// An empty slot has nothing to delete, so no popup opens.
		if(start_flag == 0)
		{
			return;
		}
		popup = (GameObject)Instantiate( Resources.Load( "Notice/Popup_Delete_Character" ) , Vector3.zero, Quaternion.identity);
	}
	public void Button_Friend()
	{
		this.gameObject.SendMessage("Move_Scene","4Force Online Friend List",SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// Clears the click_focus slot. It returns without changes if that slot is not marked saved.
	/// </summary>
	private void Delete_Character()
	{
		Debug.Log("Delete_Character: "+click_focus);
		int start_flag = PlayerPrefs.GetInt("DATA_SAVE_" + click_focus);
		if(start_flag == 0)
		{
			return;
		}
		// The saved marker is cleared first, so the scan below treats this slot as empty.
		PlayerPrefs.SetInt("DATA_SAVE_" + click_focus,0);
			
		// Each value whose plain copy Start compares is cleared in both stores, so a later Start
		// on this slot finds matching values.
		EncryptedPlayerPrefs.SetString("USER_ID_"+click_focus,string.Empty);
		PlayerPrefs.SetString("_USER_ID_"+click_focus,string.Empty);
		EncryptedPlayerPrefs.SetInt("PLAYER_ASSIST_"+click_focus,0);
		EncryptedPlayerPrefs.SetFloat("PLAYER_POINT_"+click_focus,0);
		EncryptedPlayerPrefs.SetFloat("PLAYER_EX_"+click_focus,0);
		EncryptedPlayerPrefs.SetInt("PLAYER_GRADE_"+click_focus,0);
		PlayerPrefs.SetInt("_PLAYER_GRADE_"+click_focus,0);
		EncryptedPlayerPrefs.SetInt("PLAYER_PAY_"+click_focus,0);
		
		EncryptedPlayerPrefs.SetInt("PET_FLAG_"+click_focus,0);
		EncryptedPlayerPrefs.SetInt("STATUS_LEVEL_0_"+click_focus,0);
		EncryptedPlayerPrefs.SetInt("STATUS_LEVEL_1_"+click_focus,0);
		EncryptedPlayerPrefs.SetInt("STATUS_LEVEL_2_"+click_focus,0);
		EncryptedPlayerPrefs.SetInt("STATUS_LEVEL_3_"+click_focus,0);
			
		// the boss clears are kept for all slots: they go with the last saved character only
		bool other_character = false;
		// Checks whether any slot, this one excluded now, still holds a saved character.
		for(int a=0;4 > a;a++)
		{
			if(PlayerPrefs.GetInt("DATA_SAVE_" + a) > 0)
			{
				other_character = true;
			}
		}
		if(!other_character)
		{
			// Boss-clear keys per hellgate tier: 12, 7, 3 and 1 entries for tiers 0..3.
			for(int a=0;12 > a;a++)
			{
				PlayerPrefs.SetInt("BOSS_CLEAR_HELLGATE_0_" + a,0);
			}
			for(int a=0;7 > a;a++)
			{
				PlayerPrefs.SetInt("BOSS_CLEAR_HELLGATE_1_" + a,0);
			}
			for(int a=0;3 > a;a++)
			{
				PlayerPrefs.SetInt("BOSS_CLEAR_HELLGATE_2_" + a,0);
			}
			for(int a=0;1 > a;a++)
			{
				PlayerPrefs.SetInt("BOSS_CLEAR_HELLGATE_3_" + a,0);
			}
		}
			
		EncryptedPlayerPrefs.SetFloat("PET_EXP_"+click_focus,0);
		EncryptedPlayerPrefs.SetInt("PET_GRADE_"+click_focus,0);
		
		// The selection is reset to no slot, and START_CHARACTER is set to 0, so
		// Set_Start_Characters can pick the first remaining saved slot.
		character_focus = 0;
		click_focus = 0;
		label_camp.text = string.Empty;
		label_content_camp.text = string.Empty;
		start_character_focus_flag = false;
		PlayerPrefs.SetInt("START_CHARACTER",0);
		
		if(player_character)
		{
			DestroyImmediate(player_character);
		}			
		
		Set_Start_Characters();
		// If no saved slot remains, this selects toggle 0, and Create_Character and
		// Set_Label_Content do nothing because the flag is false.
		toggle_focus[character_focus].value = true;
		int lv = PlayerPrefs.GetInt("DATA_CAMP_" + character_focus);
		string name = Get_Character(lv);
		int level = PlayerPrefs.GetInt("DATA_CHARACTER_" + character_focus);
		
		Set_Label_Content(lv);
		Create_Character(name + level);
	}
	/// <summary>
	/// Fills the camp name and description for camps 0..3. Other values leave the labels unchanged.
	/// </summary>
	private void Set_Label_Content(int camp_focus)
	{		
		if(!start_character_focus_flag)
		{
			return;
		}
		if(camp_focus == 0)
		{
			label_camp.text = "BARBARIAN";
			label_content_camp.text =  "The Germanic peoples (also called Teutonic, Suebian or Gothic in older literature) are an Indo-European ethno-linguistic group of Northern European origin,[1] identified by their use of the Germanic languages which diversified out of Proto-Germanic starting during the Pre-Roman Iron Age.The term Germanic originated in classical times, when groups of tribes were referred to using this term by Roman authors. For them, the term was not necessarily based upon language, but rather referred to tribal groups and alliances who were considered less civilized, and more physically hardened, than the Celtic Gauls living in the region of modern France. Tribes referred to as Germanic in that period lived...";
		}
		else if(camp_focus == 1)
		{
			label_camp.text = "DWARF";
			label_content_camp.text =  "Dwarf In Germanic mythology, a dwarf is a being that dwells in mountains and in the earth, and is variously associated with wisdom, smithing, mining, and crafting. Dwarfs are often also described as short and ugly, although some scholars have questioned whether this is a later development stemming from comical portrayals of the beings.[1]";
		}
		else if(camp_focus == 2)
		{
			label_camp.text = "KNIGHTS";
			label_content_camp.text =  "A knight (/naɪt/[1]) is a person granted an honorary title of knighthood by a monarch or other political leader for service to the Monarch or country, especially in a military capacity. Historically, in Europe, knighthood has been conferred upon mounted warriors.[2] During the High Middle Ages, knighthood was considered a class of lower nobility. By the Late Middle Ages, the rank had become associated with the ideals of chivalry, a code of conduct for the perfect courtly Christian warrior. Often, a knight was a vassal who served as a fighter for a lord, with payment in the form of land holdings.[3] The lords trusted the knights, who were skilled in battle on horseback. Since the early modern period, the title of knight is purely honorific, usually bestowed by a monarch, as in the British honours system, often for non-military service to the country. The modern female equivalent is Dame.";
		}
		else if(camp_focus == 3)
		{
			label_camp.text = "TROLL";
			label_content_camp.text =  "A troll is a supernatural being in Norse mythology and Scandinavian folklore. In origin, troll may have been a negative synonym for a jötunn (plural jötnar). In Old Norse sources, beings described as trolls dwell in isolated rocks, mountains, or caves, live together in small family units, and are rarely helpful to human beings.Later, in Scandinavian folklore, trolls became beings in their own right, where they live far from human habitation, are not Christianized, and are considered dangerous to human beings. Depending on the region from which accounts of trolls stem, their appearance varies greatly; trolls may be ugly and slow-witted, or look and behave exactly like human beings, with no particularly grotesque characteristic about them.";
		}
	}
	/// <summary>
	/// Chooses the social-page prompt by device language, falling back to English.
	/// </summary>
	private void Set_Label_Facebook()
	{
		if(Application.systemLanguage == SystemLanguage.Korean)
		{			
			label_facebook.SetText("페이스북 친구추가 하시면 게임정보를 받을 수 있습니다.");			
		}
		else if(Application.systemLanguage == SystemLanguage.English)
		{			
			label_facebook.SetText("You can receive game information if you add us on Facebook");
		}
		else if(Application.systemLanguage == SystemLanguage.French)
		{			
			label_facebook.SetText("Ajouter des amis sur Facebook, recevoir des informations sur le jeu.");			
		}
		else if(Application.systemLanguage == SystemLanguage.Russian)
		{			
			label_facebook.SetText("Если вы добавите в друзья фейсбука,сможете получить информацию об игре.");			
		}
		else if(Application.systemLanguage == SystemLanguage.Italian)
		{			
			label_facebook.SetText("Puoi ricevere informazione sul gioco aggiungendoci su Facebook.");			
		}
		else if(Application.systemLanguage == SystemLanguage.Spanish)
		{			
			label_facebook.SetText("Cuando se agrega un amigo de facebook usted recibe informacion del juego");			
		}
		else if(Application.systemLanguage == SystemLanguage.German)
		{			
			label_facebook.SetText("Auf Facebook können Sie mehre Informationen haben.");			
		}
		else if(Application.systemLanguage == SystemLanguage.Portuguese)
		{			
			label_facebook.SetText("Você pode receber informações do jogo se você nos adicionar no Facebook");			
		}
		else if(Application.systemLanguage == SystemLanguage.Turkish)
		{			
			label_facebook.SetText("Facebook arkadaşlarınızı eklerseniz oyun bilgilerini alabilirsiniz");			
		}
		else if(Application.systemLanguage == SystemLanguage.Chinese)
		{			
			label_facebook.SetText("歡迎到我們的臉書觀看所有的遊戲資訊哦");			
		}
		else
		{			
			label_facebook.SetText("You can receive game information if you add us on Facebook");
		}
	}
	public void Button_Close()
	{					
		// Schedules a local notification through the plugin before quitting the application.
		EtceteraAndroid.scheduleNotification(5,"4Force Online","Have a Good Day!","Have a Good Day!", "my-special-data");
		Application.Quit();
	}
	public void Button_Facebook()
	{			
		Application.OpenURL("https://www.facebook.com/examplestudiopage");
	}
	/// <summary>
	/// Opens an email draft with an empty recipient. The subject and body are in Korean on Korean
	/// devices and in English otherwise.
	/// </summary>
	public void Button_SNS()
	{					
		if(Application.systemLanguage == SystemLanguage.Korean)
		{			
			EtceteraAndroid.showEmailComposer(string.Empty,"살인자 온라인 다운로드 URL https://play.google.com/store/apps/details?id=com.examplestudio.game","다운로드 URL https://play.google.com/store/apps/details?id=com.examplestudio.game",true);
		}
		else
		{			
			EtceteraAndroid.showEmailComposer(string.Empty,"4Force Online Download URL https://play.google.com/store/apps/details?id=com.examplestudio.game","Download URL https://play.google.com/store/apps/details?id=com.examplestudio.game",true);
		}
	}
	public void Button_Moregames()
	{			
		Application.OpenURL("market://search?q=pub:ExampleStudio");
	}
	/// <summary>
	/// Estimates the points spent on the four stat levels of the current slot and sets PASS = 1 if
	/// the total reaches the limit. Nothing is checked while PAYMENT_FLAG is positive.
	/// </summary>
	private void Hack_Check()
	{
		int fpending = EncryptedPlayerPrefs.GetInt("PAYMENT_FLAG");
		if(fpending > 0)
		{	
			return;
		}					
		int StartCharacter = PlayerPrefs.GetInt("START_CHARACTER") - 1;
		int level_attack = EncryptedPlayerPrefs.GetInt("STATUS_LEVEL_0_" + StartCharacter);
		int level_defence = EncryptedPlayerPrefs.GetInt("STATUS_LEVEL_1_" + StartCharacter);
		int level_move = EncryptedPlayerPrefs.GetInt("STATUS_LEVEL_2_" + StartCharacter);
		int level_strength = EncryptedPlayerPrefs.GetInt("STATUS_LEVEL_3_" + StartCharacter);
		
		Debug.Log("level_attack: "+level_attack);
		Debug.Log("level_defence: "+level_defence);
		Debug.Log("level_move: "+level_move);
		Debug.Log("level_strength: "+level_strength);
		
		float need_point = LevelUP(0,level_attack); 
		need_point += LevelUP(1,level_defence); 
		need_point += LevelUP(2,level_move); 
		need_point += LevelUP(3,level_strength); 
						
		Debug.Log("need_point: "+need_point);
		
		float HACK_FREE_MAX_POINT = EncryptedPlayerPrefs.GetFloat("HACK_FREE_MAX_POINT");
		Debug.Log("HACK_FREE_MAX_POINT: "+HACK_FREE_MAX_POINT);
		// A stored limit of zero or less, including a missing value, falls back to 5,000,000
		// points.
		if(HACK_FREE_MAX_POINT <= 0)
		{
			HACK_FREE_MAX_POINT = 5000000;
		}
		if(need_point >= HACK_FREE_MAX_POINT)
		{
			Debug.Log("++++++++++++++++++++++++HACK_FREE_MAX_POINT");
			EncryptedPlayerPrefs.SetInt("PASS",1);
		}
	}
	/// <summary>
	/// Sums the cost of levels 1..level, so level 0 costs 0. For type 0, level 2 gives 1960 + 2440
	/// = 4400.
	/// </summary>
	private float LevelUP(int type,int level)
	{
		float point = 0;
		for(int a = 1;level+1 > a;a++)
		{
			point += Level_NeedPoint(type,a);
		}
		return point;
	}
	private int Level_NeedPoint(int type,int level)
	{												
		// The multiplier falls by 0.1 per stat type. For type 0 at level 1: 1000 + (int)(2000 ×
		// 0.48) = 1960.
		int need_point = 1000 + (int)((1000 * (level+1)) * (0.48 - (type * 0.1)));					
		return need_point;		
	}
}
