/*
 * Runs a camp selection screen in which a camp index picks a model name, and that model is loaded
 * from Resources and placed at a spawn point chosen by its layer. The same index also sets the
 * labels, the visible info panel and the highlighted icon. Start and each Create_Character_N
 * handler set camp_focus first, then rebuild the preview model, then refresh the labels, so the
 * model and the text follow the same index. Start_Button saves the index under PLAYER_CAMP and
 * sends a Move_Scene message to this GameObject with the next scene's name.
 */
using UnityEngine;

public class Scene_Select_Camp : MonoBehaviour
{
	/// <summary>
	/// Spawn points looked up by the model's layer: element 0 for "Player" and elements 1 to 3 for
	/// "Player_1" to "Player_3".
	/// </summary>
	public Transform[] respawn_players;
	/// <summary>
	/// The single preview instance, replaced each time a camp is chosen.
	/// </summary>
	private GameObject player_character;

	public UILabel label_content_camp;
	public UILabel label_camp;
	
	/// <summary>
	/// Selected camp index from 0 to 3; it drives Get_Camp, Set_Label_Content and the value
	/// Start_Button saves.
	/// </summary>
	private int camp_focus;
	
	/// <summary>
	/// Info panels indexed by camp_focus, so their order must match camps 0 to 3.
	/// </summary>
	public GameObject[] info_Camp;
	public UISprite[] icon_camp;
	
	public GameObject button_back;

	// Use this for initialization
	void Start()
	{
		// GetInt returns 0 for a missing key, so the back button is hidden unless a nonzero flag
		// was stored.
		if( PlayerPrefs.GetInt("START_GAME_BACK_FLAG") == 0 )
		{
			button_back.SetActive( false );
		}
	
		camp_focus = 0;
	
		Create_Character( Get_Camp() );
		
		Set_Label_Content();
	}
	
	/// <summary>
	/// Maps camp_focus to a model resource name under Players/model/; for example, 1 gives
	/// "dwarf_8". An index outside 0 to 3 falls back to "barbarian_1".
	/// </summary>
	private string Get_Camp()
	{
		if( camp_focus == 0 )
		{
			return "barbarian_4";
		}
		else if( camp_focus == 1 )
		{
			return "dwarf_8";
		}
		else if( camp_focus == 2 )
		{
			return "FH_Knights_9";
		}
		else if( camp_focus == 3 )
		{
			return "Troll_3";
		}
		
		return "barbarian_1";
	}
	
	/// <summary>
	/// LayerMask converts implicitly to int, so each test compares the layer number with a named
	/// layer's number; any other layer returns null.
	/// </summary>
	private Transform Get_Respawn( LayerMask _LayerMask )
	{
		if( _LayerMask == LayerMask.NameToLayer("Player") ) return respawn_players[0];
		if( _LayerMask == LayerMask.NameToLayer("Player_1") ) return respawn_players[1];
		if( _LayerMask == LayerMask.NameToLayer("Player_2") ) return respawn_players[2];
		if( _LayerMask == LayerMask.NameToLayer("Player_3") ) return respawn_players[3];
		
		return null;
	}
	
	void Create_Character( string character )
	{
		if( player_character )
		{
			// DestroyImmediate removes the old preview at once, so only one model exists when the
			// new one is placed.
			DestroyImmediate( player_character );	
		}

		// For camp 3 this loads "Players/model/Troll_3", spawns it at the origin and then moves it
		// to the spawn point matching the layer set on the prefab.
		player_character = Instantiate( Resources.Load( "Players/model/" + character, typeof(GameObject) ), Vector3.zero, Quaternion.identity ) as GameObject;
		
		Transform respawn = Get_Respawn( (LayerMask)player_character.gameObject.layer );
		player_character.transform.position = respawn.position;
		player_character.transform.rotation = respawn.rotation;
	}
	
	private void Set_Label_Content()
	{
		// Hides all panels and dims all icons to half alpha before the selected one is restored,
		// so only one camp looks active.
		foreach( GameObject obj in info_Camp )
		{
			obj.SetActive( false );
		}
		
		foreach( UISprite obj in icon_camp )
		{
			obj.alpha = 0.5f;
		}
		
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

		// Both arrays are indexed by camp_focus and need an entry for each index from 0 to 3.
		info_Camp[camp_focus].SetActive( true );
		icon_camp[camp_focus].alpha = 1;
	}
	
	/// <summary>
	/// Button handler for camp 0; the next three handlers do the same for camps 1, 2 and 3.
	/// </summary>
	public void Create_Character_0()
	{
		camp_focus = 0;
		Debug.Log( "Create Character_0" );
		Create_Character( Get_Camp() );
		
		Set_Label_Content();
	}
	
	public void Create_Character_1()
	{
		camp_focus = 1;
		Debug.Log( "Create Character_1" );
		Create_Character( Get_Camp() );
		
		Set_Label_Content();
	}
	
	public void Create_Character_2()
	{
		camp_focus = 2;
		Debug.Log( "Create Character_2" );
		Create_Character( Get_Camp() );
		
		Set_Label_Content();
	}
	
	public void Create_Character_3()
	{
		camp_focus = 3;
		Debug.Log( "Create Character_3" );
		Create_Character( Get_Camp() );
		
		Set_Label_Content();
	}
	
	public void Start_Button()
	{
		// The character selection scene reads this key back as its camp_focus.
		PlayerPrefs.SetInt( "PLAYER_CAMP", camp_focus );
		// DontRequireReceiver means no error is raised if no component on this GameObject handles
		// Move_Scene.
		gameObject.SendMessage( "Move_Scene", "4Force Online Select Character", SendMessageOptions.DontRequireReceiver );
	}
	
	public void Back_Button()
	{
		gameObject.SendMessage( "Move_Scene", "4Force Online Start Game", SendMessageOptions.DontRequireReceiver );
	}
}
