/*
 * Runs character selection within the camp chosen earlier: Start reads PLAYER_CAMP, shows that
 * camp's text and panel, and previews character 1 of that camp. Model names are a camp prefix plus
 * a 1-based number, so "dwarf_" plus 3 gives "dwarf_3", loaded from Players/model/ and placed at a
 * spawn point chosen by layer. Prev, Next and Random keep character_focus within 1 to
 * character_focus_max, and every button handler returns early while a popup exists. Create_Button
 * either opens an ID input popup or writes the chosen slot's data to PlayerPrefs and asks for the
 * camp's starting scene.
 */
using UnityEngine;

public class Scene_Select_Character : MonoBehaviour
{
	public Transform[] respawn_players;
	private GameObject player_character;

	private int camp_focus;
	/// <summary>
	/// 1-based number of the previewed character; starting at 1 makes the first preview, for
	/// example, "barbarian_1".
	/// </summary>
	private int character_focus = 1;
	/// <summary>
	/// Number of characters in the current camp, set once in Start.
	/// </summary>
	private int character_focus_max;
	
	public GameObject[] info_Camp;
	
	public UILabel label_content_camp;
	public UILabel label_camp;
	
	/// <summary>
	/// Popup created by Create_Button when no user ID is stored. Unity's null check treats a
	/// destroyed object as absent, so the handlers resume once the popup is destroyed.
	/// </summary>
	private GameObject popup;
	
	// Use this for initialization
	void Start()
	{
		// A missing key gives 0, the first camp.
		camp_focus = PlayerPrefs.GetInt( "PLAYER_CAMP" );

		Set_Label_Content();
		
		foreach( GameObject obj in info_Camp )
		{
			obj.SetActive( false );
		}

		// Shows only the panel of the stored camp, so the index must fall within info_Camp.
		info_Camp[camp_focus].SetActive( true );
	
		// The count is set before the first preview, so later wrapping and random picks use the
		// right range.
		character_focus_max = Get_Character_Count();	
		Create_Character( Get_Character() + character_focus );
	}
	
	/// <summary>
	/// Character count per camp; for example, camp 2 allows knights 1 to 9. Any other index uses
	/// 15.
	/// </summary>
	private int Get_Character_Count()
	{
		if( camp_focus == 0 )
		{
			return 15;
		}
		else if( camp_focus == 1 )
		{
			return 10;
		}
		else if( camp_focus == 2 )
		{
			return 9;
		}
		else if( camp_focus == 3 )
		{
			return 4;
		}
		
		return 15;
	}
	
	/// <summary>
	/// Prefix to which the 1-based character number is appended.
	/// </summary>
	private string Get_Character()
	{
		if( camp_focus == 0 )
		{
			return "barbarian_";
		}
		else if( camp_focus == 1 )
		{
			return "dwarf_";
		}
		else if( camp_focus == 2 )
		{
			return "FH_Knights_";
		}
		else if( camp_focus == 3 )
		{
			return "Troll_";
		}

		return "barbarian_1";
	}
	
	/// <summary>
	/// Any layer other than the four named ones falls back to the first spawn point, so the model
	/// is still placed.
	/// </summary>
	private Transform Get_Respawn( LayerMask _LayerMask )
	{
		if( _LayerMask == LayerMask.NameToLayer("Player") ) return respawn_players[0];
		if( _LayerMask == LayerMask.NameToLayer("Player_1") ) return respawn_players[1];
		if( _LayerMask == LayerMask.NameToLayer("Player_2") ) return respawn_players[2];
		if( _LayerMask == LayerMask.NameToLayer("Player_3") ) return respawn_players[3];
		
		return respawn_players[0];
	}
	
	void Create_Character( string character )
	{
		if( player_character )
		{
			// The old preview is destroyed at once, so only one model exists.
			DestroyImmediate( player_character );	
		}
		
		player_character = Instantiate( Resources.Load( "Players/model/" + character, typeof(GameObject) ), Vector3.zero, Quaternion.identity ) as GameObject;
		
		Debug.Log( "player_character :" + player_character );
		
		Transform respawn = Get_Respawn( (LayerMask)player_character.gameObject.layer );
		player_character.transform.position = respawn.position;
		player_character.transform.rotation = respawn.rotation;
	}
	
	public void Create_Character_Random()
	{
		if( popup )
		{
			return;
		}
		
		// Random.Range with int arguments excludes the upper bound, so the +1 makes the last
		// character reachable; a maximum of 4 yields 1 to 4.
		character_focus = Random.Range( 1, character_focus_max + 1 );
		
		Create_Character( Get_Character() + character_focus );
	}
	
	public void Create_Character_Prev()
	{
		if( popup )
		{
			return;
		}
		
		character_focus -= 1;
		
		// Wraps from the first character to the last; in camp 3, going back from 1 gives 4.
		if( character_focus <= 0 )
		{
			character_focus = character_focus_max;
		}
		
		Create_Character( Get_Character() + character_focus );
	}
	
	public void Create_Character_Next()
	{
		if( popup )
		{
			return;
		}
		
		character_focus += 1;
		
		// Wraps past the last character back to the first; in camp 3, 4 becomes 1.
		if( character_focus > character_focus_max )
		{
			character_focus = 1;
		}
		
		Debug.Log( "character_focus: " + character_focus );
		
		Create_Character( Get_Character() + character_focus );
	}
	
	public void Play_Button()
	{
		if( popup )
		{
			return;
		}
		
		if( player_character )
		{
			// Forwards the request to the preview model; DontRequireReceiver avoids an error if
			// the model has no such handler.
			player_character.SendMessage( "Play_Attack_Animation", SendMessageOptions.DontRequireReceiver );
		}
	}
	
	public void Create_Button()
	{
		if( popup )
		{
			return;
		}
		
		// Slot index used to build per-slot keys; slot 2 gives "USER_ID_2" and "DATA_CAMP_2".
		int save_position = PlayerPrefs.GetInt("CREATE_PLAYER_SAVE_POSITION");
		
		Debug.Log( "USER_ID: " +  EncryptedPlayerPrefs.GetString( "USER_ID_" + save_position ) );
		
		string user_id = EncryptedPlayerPrefs.GetString( "USER_ID_" + save_position );
		
		// A missing or empty ID opens the input popup and stops here, so no slot data is written.
		if( user_id == null || user_id.Length < 1 )
		{
			popup = Instantiate( Resources.Load( "Notice/Popup_Input_ID" ), Vector3.zero, Quaternion.identity ) as GameObject;
			return;
		}
		
		
		// The camp is read again from the same key Start used for camp_focus.
		int camp = PlayerPrefs.GetInt( "PLAYER_CAMP" );
		// Marks the slot as used, then stores its camp and its 1-based character number.
		PlayerPrefs.SetInt( "DATA_SAVE_" + save_position, 1 );
		PlayerPrefs.SetInt( "DATA_CAMP_" + save_position, camp );
		PlayerPrefs.SetInt( "DATA_CHARACTER_" + save_position, character_focus );
		
		// Stored as slot plus one; slot 0 is saved as 1.
		PlayerPrefs.SetInt( "START_CHARACTER", save_position + 1 );
		// The start time is written only when no nonempty value is stored yet.
		if( EncryptedPlayerPrefs.GetString( "PLAYER_START_TIME" ).Length < 1 )
		{
			EncryptedPlayerPrefs.SetString( "PLAYER_START_TIME", System.DateTime.Now.ToString() );
		}
		
		// Each camp sends its own destination scene; a camp outside 0 to 3 sends no message after
		// the data is saved.
		if( camp == 0 )
		{
			gameObject.SendMessage( "Move_Scene", "4Force Online Barbarian's Wood", SendMessageOptions.DontRequireReceiver );
		}
		else if( camp == 1 )
		{
			gameObject.SendMessage( "Move_Scene", "4Force Online Dwarf's Town", SendMessageOptions.DontRequireReceiver );
		}
		else if( camp == 2 )
		{
			gameObject.SendMessage( "Move_Scene", "4Force Online knights's field", SendMessageOptions.DontRequireReceiver );
		}
		else if( camp == 3 )
		{
			gameObject.SendMessage( "Move_Scene", "4Force Online Troll's Stone", SendMessageOptions.DontRequireReceiver );
		}
	}
	
	public void Back_Button()
	{
		if( popup )
		{
			return;
		}
		
		gameObject.SendMessage( "Move_Scene", "4Force Online Select Camp", SendMessageOptions.DontRequireReceiver );
	}
	
	/// <summary>
	/// Sets only the camp title and description; Start toggles the panels itself.
	/// </summary>
	private void Set_Label_Content()
	{
		if( camp_focus == 0 )
		{
			label_camp.text = "BARBARIAN";
			label_content_camp.text = "The Germanic peoples (also called Teutonic, Suebian or Gothic in older literature) are an Indo-European ethno-linguistic group of Northern European origin,[1] identified by their use of the Germanic languages which diversified out of Proto-Germanic starting during the Pre-Roman Iron Age.The term Germanic originated in classical times, when groups of tribes were referred to using this term by Roman authors. For them, the term was not necessarily based upon language, but rather referred to tribal groups and alliances who were considered less civilized, and more physically hardened, than the Celtic Gauls living in the region of modern France. Tribes referred to as Germanic in that period lived...";
		}
		else if( camp_focus == 1 )
		{
			label_camp.text = "DWARF";
			label_content_camp.text = "Dwarf In Germanic mythology, a dwarf is a being that dwells in mountains and in the earth, and is variously associated with wisdom, smithing, mining, and crafting. Dwarfs are often also described as short and ugly, although some scholars have questioned whether this is a later development stemming from comical portrayals of the beings.[1]";
		}
		else if( camp_focus == 2 )
		{
			label_camp.text = "KNIGHTS";
			label_content_camp.text = "A knight (/naɪt/[1]) is a person granted an honorary title of knighthood by a monarch or other political leader for service to the Monarch or country, especially in a military capacity. Historically, in Europe, knighthood has been conferred upon mounted warriors.[2] During the High Middle Ages, knighthood was considered a class of lower nobility. By the Late Middle Ages, the rank had become associated with the ideals of chivalry, a code of conduct for the perfect courtly Christian warrior. Often, a knight was a vassal who served as a fighter for a lord, with payment in the form of land holdings.[3] The lords trusted the knights, who were skilled in battle on horseback. Since the early modern period, the title of knight is purely honorific, usually bestowed by a monarch, as in the British honours system, often for non-military service to the country. The modern female equivalent is Dame.";
		}
		else if( camp_focus == 3 )
		{
			label_camp.text = "TROLL";
			label_content_camp.text = "A troll is a supernatural being in Norse mythology and Scandinavian folklore. In origin, troll may have been a negative synonym for a jötunn (plural jötnar). In Old Norse sources, beings described as trolls dwell in isolated rocks, mountains, or caves, live together in small family units, and are rarely helpful to human beings.Later, in Scandinavian folklore, trolls became beings in their own right, where they live far from human habitation, are not Christianized, and are considered dangerous to human beings. Depending on the region from which accounts of trolls stem, their appearance varies greatly; trolls may be ugly and slow-witted, or look and behave exactly like human beings, with no particularly grotesque characteristic about them.";
		}
	}
}
