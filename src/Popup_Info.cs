/*
 * Builds a character-stats popup for the save slot chosen by START_CHARACTER, reading every value
 * through EncryptedPlayerPrefs and writing it into NGUI labels found by child path. Start loads
 * the key table first, fills the one-time labels and caches the point and level labels, which
 * Set_LevelUP_Point refreshes after each purchase. The four stat buttons route to SetLevelup,
 * which charges Level_NeedPoint points, raises the stored level and tells the player object to
 * reapply its stats, or else opens a localized point-purchase popup. Button_Close pushes the saved
 * data back to the player and restores the HUD and banner before destroying the popup.
 */
using UnityEngine;

public class Popup_Info : MonoBehaviour
{
	/// <summary>
	/// Cached in Start and rewritten by Set_LevelUP_Point, so it must not be used before Start has
	/// run.
	/// </summary>
	private UILabel label_User_Point;

	/// <summary>
	/// Cost labels, one per stat type 0 to 3 (attack, defence, speed, strength), each showing
	/// Level_NeedPoint for that type.
	/// </summary>
	private UILabel label_Attack_Point;
	private UILabel label_Defence_Point;
	private UILabel label_Speed_Point;
	private UILabel label_Strngth_Point;
	
	/// <summary>
	/// Level labels showing the stored STATUS_LEVEL plus one, so a stored 0 reads as Lv.1.
	/// </summary>
	private UILabel label_Attack_Level;
	private UILabel label_Defence_Level;
	private UILabel label_Speed_Level;
	private UILabel label_Strngth_Level;

	// Use this for initialization
	void Start ()
	{
		// The static key table is replaced here, before the first EncryptedPlayerPrefs read in
		// Start.
		EncryptedPlayerPrefs.keys = new string[21];
		EncryptedPlayerPrefs.keys[0]="KEY_PLACEHOLDER_01";
		EncryptedPlayerPrefs.keys[1]="KEY_PLACEHOLDER_02";
		EncryptedPlayerPrefs.keys[2]="KEY_PLACEHOLDER_03";
		EncryptedPlayerPrefs.keys[3]="KEY_PLACEHOLDER_04";
		EncryptedPlayerPrefs.keys[4]="KEY_PLACEHOLDER_05";
		EncryptedPlayerPrefs.keys[5]="KEY_PLACEHOLDER_06";
		EncryptedPlayerPrefs.keys[6]="KEY_PLACEHOLDER_07";
		EncryptedPlayerPrefs.keys[7]="KEY_PLACEHOLDER_08";
		EncryptedPlayerPrefs.keys[8]="KEY_PLACEHOLDER_09";
		EncryptedPlayerPrefs.keys[9]="KEY_PLACEHOLDER_10";
		EncryptedPlayerPrefs.keys[10]="KEY_PLACEHOLDER_11";
		EncryptedPlayerPrefs.keys[11]="KEY_PLACEHOLDER_12";
		EncryptedPlayerPrefs.keys[12]="KEY_PLACEHOLDER_13";
		EncryptedPlayerPrefs.keys[13]="KEY_PLACEHOLDER_14";
		EncryptedPlayerPrefs.keys[14]="KEY_PLACEHOLDER_15";
		EncryptedPlayerPrefs.keys[15]="KEY_PLACEHOLDER_16";	
		EncryptedPlayerPrefs.keys[16]="KEY_PLACEHOLDER_17";
		EncryptedPlayerPrefs.keys[17]="KEY_PLACEHOLDER_18";
		EncryptedPlayerPrefs.keys[18]="KEY_PLACEHOLDER_19";
		EncryptedPlayerPrefs.keys[19]="KEY_PLACEHOLDER_20";
		EncryptedPlayerPrefs.keys[20]="KEY_PLACEHOLDER_21";
		
		// START_CHARACTER is stored one-based, so subtracting one gives the slot suffix used in
		// keys; PlayerPrefs.GetInt returns 0 for a missing key, which yields slot -1 and keys such
		// as PLAYER_POINT_-1.
		int data_save_slot = PlayerPrefs.GetInt("START_CHARACTER")-1;
		
		Debug.Log ("data_save_slot: " + data_save_slot);
		// Logs the points of slots 0 to 3 whichever slot is selected.
		Debug.Log ("PLAYER_POINT_0: " + EncryptedPlayerPrefs.GetFloat ("PLAYER_POINT_" + 0));
		Debug.Log ("PLAYER_POINT_1: " + EncryptedPlayerPrefs.GetFloat ("PLAYER_POINT_" + 1));
		Debug.Log ("PLAYER_POINT_2: " + EncryptedPlayerPrefs.GetFloat ("PLAYER_POINT_" + 2));
		Debug.Log ("PLAYER_POINT_3: " + EncryptedPlayerPrefs.GetFloat ("PLAYER_POINT_" + 3));
		
		int select_character = PlayerPrefs.GetInt("START_CHARACTER")-1;

		UILabel user_id = transform.Find("Label User ID").GetComponent<UILabel>();
		string user_name = EncryptedPlayerPrefs.GetString("USER_ID_" + select_character);
		user_id.text = user_name;

		UILabel user_grade = transform.Find("Label User Grade").GetComponent<UILabel>();
		// Set_LevelUP_Grade turns the stored grade into repeated sprite-name text; a grade of 0 or
		// less gives an empty label.
		user_grade.text = Set_LevelUP_Grade(EncryptedPlayerPrefs.GetInt ("PLAYER_GRADE_" + select_character));

		UILabel user_kill = transform.Find("Sprite Kill/Label User Kill").GetComponent<UILabel>();
		// Kill and death totals use keys without a slot suffix, unlike assist and points, so every
		// slot shows the same values.
		user_kill.text = (EncryptedPlayerPrefs.GetInt("PLAYER_TOTAL_KILL")).ToString();

		UILabel user_death = transform.Find("Sprite Death/Label User Death").GetComponent<UILabel>();
		user_death.text = (EncryptedPlayerPrefs.GetInt("PLAYER_DEATH")).ToString();

		UILabel user_assist = transform.Find("Sprite Honor/Label User Assist").GetComponent<UILabel>();
		user_assist.text = (EncryptedPlayerPrefs.GetInt("PLAYER_ASSIST_" + select_character)).ToString();

		label_User_Point = transform.Find("Sprite Point/Label User Point").GetComponent<UILabel>();
		label_User_Point.text = (EncryptedPlayerPrefs.GetFloat ("PLAYER_POINT_" + select_character)).ToString();
		
		label_Attack_Point = transform.Find("Sprite Attack/Label Attack Level Point").GetComponent<UILabel>();
		label_Defence_Point = transform.Find("Sprite Defence/Label Defence Level Point").GetComponent<UILabel>();
		label_Speed_Point = transform.Find("Sprite Speed/Label Speed Level Point").GetComponent<UILabel>();
		label_Strngth_Point = transform.Find("Sprite Strength/Label Strength Level Point").GetComponent<UILabel>();
	
		label_Attack_Level = transform.Find("Sprite Attack/Label Attack Level").GetComponent<UILabel>();
		label_Defence_Level = transform.Find("Sprite Defence/Label Defence Level").GetComponent<UILabel>();
		label_Speed_Level = transform.Find("Sprite Speed/Label Speed Level").GetComponent<UILabel>();
		label_Strngth_Level = transform.Find("Sprite Strength/Label Strength Level").GetComponent<UILabel>();
		
		UILabel pet_grade = transform.Find("Sprite Pet Grade/Label Pet Grade").GetComponent<UILabel>();
		int grade_pet = EncryptedPlayerPrefs.GetInt ("PET_GRADE_" + select_character);
		// The stored pet grade is zero-based; a stored 2 shows as 3.
		pet_grade.text = (grade_pet+1).ToString();

		UILabel pet_strngth = transform.Find("Sprite Pet Strength/Label Pet Stregnth").GetComponent<UILabel>();
		// Pet strength grows by a tenth of the base 3 per grade: grade 2 gives 3 + 3 × 0.2 = 3.6.
		float pet_level = 3.0f + (3.0f*(grade_pet*0.1f));
		pet_strngth.text = (pet_level).ToString();


		// Fills the cost and level labels cached above, so it has to stay after those Find calls.
		Set_LevelUP_Point();
	}

	public void Button_Attack()
	{
		Debug.Log("Button_Attack==============");
		// Presses are ignored while any object tagged Popup_Notice exists, so a level cannot be
		// bought behind an open notice.
		if(Check_Notice())
			return;
		
		// Type 0 is attack; defence, speed and strength use 1, 2 and 3, matching the STATUS_LEVEL_
		// keys and the labels in Set_LevelUP_Point.
		SetLevelup(0);
		
	}
	
	public void Button_Defence()
	{
		if(Check_Notice())
			return;
		
		SetLevelup(1);
	}
	
	public void Button_Speed()
	{
		if(Check_Notice())
			return;
		
		SetLevelup(2);
	}
	
	public void Button_Strength()
	{
		if(Check_Notice())
			return;
		
		SetLevelup(3);
	}
	
	
	
	
	
	/// <summary>
	/// True when an object tagged Popup_Notice is present; FindWithTag returns null when none is
	/// active.
	/// </summary>
	private bool Check_Notice()
	{
		GameObject temp = GameObject.FindWithTag("Popup_Notice");
		if(temp == null)
			return false;
		else
			return true;
	}
	
	private bool Check_Information()
	{
		GameObject temp = GameObject.FindWithTag("Popup_Infomation");
		if(temp == null)
			return false;
		else
			return true;
	}
	

	/// <summary>
	/// Buys one level of the given stat type when the current slot has enough points.
	/// </summary>
	private void SetLevelup(int type)
	{
		// The cost is computed before the level is raised, so the charge is for the level being
		// bought.
		int need_point = Level_NeedPoint(type);

		// The slot is re-read from PlayerPrefs on every call rather than cached from Start.
		int data_save_slot = PlayerPrefs.GetInt("START_CHARACTER")-1;
		
		float user_point = EncryptedPlayerPrefs.GetFloat ("PLAYER_POINT_" + data_save_slot);
		Debug.Log ("=====================point: " + user_point);
		// Points are a float compared against the integer cost; points exactly equal to the cost
		// are enough.
		if(user_point >=need_point)
		{
			EncryptedPlayerPrefs.SetFloat ("PLAYER_POINT_" + data_save_slot, user_point - need_point);
			// Reads the current stored level, which is 0 when missing, and writes it back one
			// higher.
			EncryptedPlayerPrefs.SetInt ("STATUS_LEVEL_" + type + "_" + data_save_slot, EncryptedPlayerPrefs.GetInt ("STATUS_LEVEL_" +  type + "_" + data_save_slot)+1);
			// Refreshing after the write makes each cost label show the price of the next level,
			// which is now higher.
			Set_LevelUP_Point();

			GameObject player = GameObject.FindWithTag("Player");
			if(player)
			{
				// SetStatus asks the player object to reapply its stats; DontRequireReceiver keeps
				// this silent if no component handles it.
				player.SendMessage("SetStatus", SendMessageOptions.DontRequireReceiver);				
			}
			
			Instantiate(Resources.Load("Notice/Popup_Skill_LevelUP"), new Vector3(0, 0, 0), Quaternion.identity);
			audio.Play();
		}else{
			// Not enough points: a purchase prompt is built in the device language, with English
			// for languages not listed.
			string notice_text = string.Empty;

			if( Application.systemLanguage == SystemLanguage.Korean) {
				notice_text = "포인트가 부족합니다. 포인트 구매화면으로 이동하시겠습니까?";
			} else if( Application.systemLanguage == SystemLanguage.English) {
				notice_text = "You do not have enough points. Would you like to move to the point purchase screen?";
			} else if( Application.systemLanguage == SystemLanguage.French) {
				notice_text = "Vous n’avez plus de points. Cliquez sur l’onglet achat de points?";
			} else if( Application.systemLanguage == SystemLanguage.Russian) {
				notice_text = "Не хватает очка,перейдете на экран для покупки очка?";
			} else if( Application.systemLanguage == SystemLanguage.Italian) {
				notice_text = "Non hai punti in sufficienza. Vorresti spostare allo schermo di acquisto?";
			} else if( Application.systemLanguage == SystemLanguage.Spanish) {
				notice_text = "El point esta baja. "
					+"Desea ir a la pantalla de compra?";
			} else if( Application.systemLanguage == SystemLanguage.German) {
				notice_text = "Point ist nicht genug. Wollen Sie Points kaufen?";
			} else if( Application.systemLanguage == SystemLanguage.Portuguese) {
				notice_text = "Você não tem pontos suficientes. Gostaria de ir para a tela de comprar pontos?";
			}
			else if( Application.systemLanguage == SystemLanguage.Turkish) {
				notice_text = "Puanınız eksik, puan satın almaya geçmek ister misiniz?";
			}
			else if( Application.systemLanguage == SystemLanguage.Thai || Application.systemLanguage == SystemLanguage.Chinese) {
				notice_text = "啊!點數不夠了，要不要花錢買一些呢？";
			}
			else {
				notice_text = "You do not have enough points. Would you like to move to the point purchase screen?";
			}

			// The Popup_Point prefab is spawned, handed the text through Set_Label, and then
			// parented under the popup HUD root by NGUITools so it sits with the other popups.
			GameObject temp_object = Instantiate(Resources.Load("Popup_Point"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			temp_object.SendMessage("Set_Label", notice_text, SendMessageOptions.DontRequireReceiver);
			NGUITools.AddChild_NoCreateObject(HUDRoot_Popup.go, temp_object);			
		}
	}
	
	/// <summary>
	/// Reloads points, costs and displayed levels for the current slot; it dereferences all nine
	/// cached labels, so it can only run after Start.
	/// </summary>
	private void Set_LevelUP_Point()
	{
		int select_character = PlayerPrefs.GetInt("START_CHARACTER")-1;
		label_User_Point.text = (EncryptedPlayerPrefs.GetFloat ("PLAYER_POINT_" + select_character)).ToString();
		label_Attack_Point.text = Level_NeedPoint(0).ToString();
		label_Defence_Point.text = Level_NeedPoint(1).ToString();
		label_Speed_Point.text = Level_NeedPoint(2).ToString();
		label_Strngth_Point.text = Level_NeedPoint(3).ToString();
		label_Attack_Level.text = "Lv." + (EncryptedPlayerPrefs.GetInt ("STATUS_LEVEL_0_" + select_character) + 1);
		label_Defence_Level.text = "Lv." + (EncryptedPlayerPrefs.GetInt ("STATUS_LEVEL_1_" + select_character) + 1);
		label_Speed_Level.text = "Lv." + (EncryptedPlayerPrefs.GetInt ("STATUS_LEVEL_2_" + select_character) + 1);
		label_Strngth_Level.text = "Lv." + (EncryptedPlayerPrefs.GetInt ("STATUS_LEVEL_3_" + select_character) + 1);
	}
	
	private int Level_NeedPoint (int type)
	{
		int select_character = PlayerPrefs.GetInt("START_CHARACTER")-1;
		int level_check = EncryptedPlayerPrefs.GetInt ("STATUS_LEVEL_" + type + "_" + select_character);
		// Cost is 1000 plus 1000 × (level + 1) × (0.48 − 0.1 × type), truncated by the int cast.
		// For attack (type 0) at level 0: 1000 + 480 = 1480; at level 1: 1000 + 960 = 1960. The
		// multiplier drops by 0.1 per type number, so higher types cost less per level.
		int select_point = 1000 + (int)(1000 * (level_check + 1) * (0.48 - (type * 0.1)));
		return select_point;
	}

	
	public void Button_Close()
	{
		// Closing is refused while a notice popup is open.
		GameObject temp = GameObject.FindWithTag("Popup_Notice");
		if(temp)
			return ;


		GameObject player = GameObject.FindWithTag("Player");
		if(player)
		{
			// The player reloads its saved data and refreshes its info so stats bought here take
			// effect; both messages go to the GameObject that holds RPC_Damage.
			RPC_Damage temp_player = player.GetComponent<RPC_Damage>();
			if(temp_player)
			{
				temp_player.SendMessage("Load_Player_Data", SendMessageOptions.DontRequireReceiver);
				temp_player.SendMessage("Update_Info", SendMessageOptions.DontRequireReceiver);
			}
		}
		
		// Turns the character HUD back on and shows the ad banner again.
		Camera.main.SendMessage("CharacterHUD_SetOnOff", true, SendMessageOptions.DontRequireReceiver);

		if(Admob.bannerView != null){
			Admob.bannerView.Show();
		}
		
		// DestroyImmediate removes the popup within this same call.
		DestroyImmediate(gameObject);
	}

	
	/// <summary>
	/// Maps a grade to the sprite-name text for the grade label: each group of 5 grades advances
	/// the Lv number, and the position within the group sets how many copies are joined.
	/// </summary>
	private string Set_LevelUP_Grade(int player_grade)
	{
		string load_sprite_name = string.Empty;
		if(player_grade > 0)
		{
			// Grade 7: (7 − 1) / 5 = 1, so the name is Lv02; 7 % 5 = 2 then gives Lv02Lv02.
			int level_check = (player_grade - 1) / 5;
			//Lv01, Lv02, Lv03, Lv04, Lv05, Lv06, Lv07, Lv08, Lv09, Lv10
			string temp_name = "Lv" + string.Format("{0:00}", (level_check+1));
			int number_check = player_grade%5;
			if(number_check == 1)
			{
				load_sprite_name = temp_name;
			}else{
				// A remainder of 0 is the fifth grade of its group: grade 5 gives Lv01 repeated
				// five times.
				if(number_check == 0)
					number_check = 5;
				
				for(int i = 0 ; i < number_check ; i++)
				{
					load_sprite_name += temp_name;
				}
			}
		}
		return load_sprite_name;
	}
}
