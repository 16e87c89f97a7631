/*
 * Tracks the leopard's hunting progress in an area and drives the panels around it, keeping kill
 * counters, points and the current sub-mission index in PlayerPrefs so they survive scene reloads.
 * Start reads GAME_TYPE and, in main mode (0), loads progress, opens the objectives panel and tags
 * the current target animals. Hunt(type) handles each kill: it awards points, counts the kill only
 * if that animal is the current sub-mission, and on reaching the target count advances through
 * Set_sub_mission_accomplished, which retags targets or calls AllClear. Two numberings are in use:
 * hunt type codes (Hunt, GetAnimalPoint) and objective indices (sub-mission arrays,
 * objectives_animal, SetAnimalInfo); for example, type 0 maps to objective 14 (rabbit) and type 20
 * to objective 0 (elephant).
 */
using UnityEngine;
using System.Collections;

public class Info : MonoBehaviour {

	//============================================
	//USE
	//============================================
	public int huntList_Count;
	public GameObject huntList;
	public GameObject gamePaused;
	public UILabel label_huntList;

	/// <summary>
	/// Scratch value holding the running POINT total while Save_Point adds to it.
	/// </summary>
	int point;

	RadarSystem raddar;
	public GameObject animals;
	GameObject player;
	public GameObject mission_accomplished;
	public GameObject sub_mission_accomplished;
	public GameObject gameUI;

	//sub mission
	int[] sub_mission_data_0 = { 14, 9, 17, 10, 11 };
	/// <summary>
	/// Each sub_mission_data_N array lists objective indices (positions in objectives_animal and
	/// SetAnimalInfo's numbering) in the order they must be completed. Objective 5 appears in none
	/// of them.
	/// </summary>
	int[] sub_mission_data_1 = { 4, 8, 12, 7, 1, 0 };
	int[] sub_mission_data_2 = { 14, 6, 13, 3, 2, 20 };
	int[] sub_mission_data_3 = { 21, 19, 15, 16 };
	int[] sub_mission_data_4 = { 18 };

	//huntList
	public int purpose_rabbit;
	/// <summary>
	/// The purpose_ fields are target kill counts. Hunt adds one per counted kill and advances the
	/// sub-mission when the stored counter equals the target.
	/// </summary>
	public int purpose_stag;
	public int purpose_fluffySheep;
	public int purpose_gemsbockAntelope;
	public int purpose_brownhorse;
	public int purpose_giraffe;
	public int purpose_bison;
	public int purpose_donkycolt;
	public int purpose_impala;
	public int purpose_wolf;
	public int purpose_chicken;
	public int purpose_bear;
	public int purpose_cow;
	public int purpose_pig;
	public int purpose_goat;
	public int purpose_redfox;
	public int purpose_rhino;
	public int purpose_wildebeest;
	public int purpose_zebra;
	public int purpose_tiger;
	public int purpose_elephant;

	//Objectives
	public GameObject objectives;
	/// <summary>
	/// Indexed by objective index. Set_Target also uses each element's name as a tag to find the
	/// group of live animals for that objective.
	/// </summary>
	public GameObject[] objectives_animal;
	public UILabel objectives_animal_info;

	/// <summary>
	/// sub_mission_data is the array chosen by OpenObjectives. sub_mission_data_cur is the position
	/// in it, persisted under SUB_MISSION_DATA_CUR.
	/// </summary>
	int[] sub_mission_data;
	int sub_mission_data_cur;

	/// <summary>
	/// Original tag of the animals currently retagged "Target", used to give them their tag back
	/// when the target moves on.
	/// </summary>
	string target_tag_pre;

	//0:main, 1:dreamland
	int game_type;

	public GameObject gameOver;
	/// <summary>
	/// Pause menu buttons that GamePausedOpen hides outside main mode.
	/// </summary>
	public GameObject paused_button_hunt_list;
	public GameObject paused_button_objectives_animal;

	//--------------------------------------------
	void Start() {
		// PlayerPrefs.GetInt returns 0 for a missing key, so an unset GAME_TYPE runs main mode.
		// Mode 1 only finds the player, and mode 2 finds the radar and the player; neither sets up
		// panels or sub-missions.
		game_type = PlayerPrefs.GetInt ("GAME_TYPE");
		UnityEngine.Debug.Log ("game_type: " + game_type);

		if (game_type == 0) {
			// HUNTLIST is 0 when never written, so the first main-mode start zeroes every counter
			// and the sub-mission index.
			if (PlayerPrefs.GetInt ("HUNTLIST") == 0) {
				InitSaveData ();
			}
		
			// The index is read before HUNTLIST is overwritten with huntList_Count+1, e.g. 1 for
			// area 0.
			sub_mission_data_cur = PlayerPrefs.GetInt ("SUB_MISSION_DATA_CUR");

			//HUNTLIST
			PlayerPrefs.SetInt ("HUNTLIST", huntList_Count+1);
		
			raddar = Camera.main.GetComponent<RadarSystem> ();
		
			// The player must be found before HunterListClose, because SetInterface broadcasts to
			// the player without a null check.
			player = GameObject.FindWithTag ("Player");

			UnityEngine.Debug.Log ("player: " + player);
		
			// HunterListClose switches the interface on. The later steps switch it off again so
			// that only the objectives panel shows.
			HunterListClose ();
			Update_HuntList ();
		
			if (mission_accomplished) {
				mission_accomplished.SetActive (false);
			}
		
			if (sub_mission_accomplished) {
				sub_mission_accomplished.SetActive (false);
			}
		
			Update_HuntList ();

			if (gameUI) {
				gameUI.SetActive (false);
			}
			SetCharacterHud (false);

			// OpenObjectives assigns sub_mission_data, so it must run before the Length check
			// below. If every sub-mission is already done, it calls AllClear and the check skips
			// Set_Target.
			OpenObjectives ();
			if (sub_mission_data_cur < sub_mission_data.Length) {
				Set_Target ();
			}
		} else if (game_type == 1) {
			player = GameObject.FindWithTag ("Player");
		} else {
			if(game_type==2){
				raddar = Camera.main.GetComponent<RadarSystem> ();
				player = GameObject.FindWithTag ("Player");
			}
		}
	}

	//--------------------------------------------
	//Interface
	//--------------------------------------------
	void SetInterface(bool flag)
	{
		// Character HUDs and gameUI are always toggled together. Hiding also calls
		// Destroy_FloatText.
		SetCharacterHud (flag);
		
		if (gameUI) {
			gameUI.SetActive (flag);
		}

		if (flag == false) {
			Destroy_FloatText ();
		}
	}

	//--------------------------------------------
	//OpenObjectives
	//--------------------------------------------
	void OpenObjectives()
	{
		// Hides the interface and pause panel so the objectives panel is shown alone.
		SetInterface (false);
		if (gamePaused) {
			gamePaused.SetActive (false);
		}

		if (objectives) {
			objectives.SetActive(true);
		}

		// huntList_Count must be 0..4. Otherwise sub_mission_data keeps its previous value, which
		// is null on the first call.
		if (huntList_Count == 0) {
			sub_mission_data = sub_mission_data_0;
		} else if (huntList_Count == 1) {
			sub_mission_data = sub_mission_data_1;
		} else if (huntList_Count == 2) {
			sub_mission_data = sub_mission_data_2;
		} else if (huntList_Count == 3) {
			sub_mission_data = sub_mission_data_3;
		} else if (huntList_Count == 4) {
			sub_mission_data = sub_mission_data_4;
		}

		//all sub missions cleared (scene started again before NextArea)
		if (sub_mission_data_cur >= sub_mission_data.Length) {
			if (objectives) {
				objectives.SetActive(false);
			}
			AllClear ();
			return;
		}

		// Hides every objective panel and shows only the one matching the current entry. For
		// example, area 1 with sub_mission_data_cur 2 gives entry 12, so objectives_animal[12] is
		// shown with SetAnimalInfo(12), "Hunt Goat n/purpose_goat".
		for (int i = 0; i < objectives_animal.Length; i++) 
		{
			if (objectives_animal[i]) {
				objectives_animal [i].SetActive (false);
			}

			if (i == sub_mission_data [sub_mission_data_cur]) {
				if (objectives_animal [i]) {
					objectives_animal [i].SetActive (true);
					objectives_animal_info.text = SetAnimalInfo (i);
				}
			}
		}
	}

	//--------------------------------------------
	//SetAnimalInfo
	//--------------------------------------------
	string SetAnimalInfo(int num)
	{
		// Builds "Hunt <animal> count/target" from the live PlayerPrefs counter and the purpose_
		// field for an objective index. Index 5 and indices above 21 match no branch and return
		// null.
		string _text=null;

		if (num == 0) { 
			_text = "Hunt Elephant " + PlayerPrefs.GetInt("ELEPHANT")+"/"+purpose_elephant;
		} else if (num == 1) {
			_text = "Hunt Bear " + PlayerPrefs.GetInt("BEAR")+"/"+purpose_bear;
		} else if (num == 2) {
			_text = "Hunt Bison " + PlayerPrefs.GetInt("BISON")+"/"+purpose_bison;
		} else if (num == 3) {
			_text = "Hunt Brown Horse " + PlayerPrefs.GetInt("BROWNHORSE")+"/"+purpose_brownhorse;
		} else if (num == 4) {
			_text = "Hunt Chicken " + PlayerPrefs.GetInt("CHICKEN")+"/"+purpose_chicken;
		} else if (num == 6) {
			_text = "Hunt Donkey Colt " + PlayerPrefs.GetInt("DONKYCOLT")+"/"+purpose_donkycolt;
		} else if (num == 7) {
			_text = "Hunt Cow " + PlayerPrefs.GetInt("COW")+"/"+purpose_cow;
		} else if (num == 8) {
			_text = "Hunt Pig " + PlayerPrefs.GetInt("PIG")+"/"+purpose_pig;
		} else if (num == 9) {
			_text = "Hunt Fluffy Sheep " + PlayerPrefs.GetInt("FLUFFYSHEEP")+"/"+purpose_fluffySheep;
		} else if (num == 10) {
			_text = "Hunt Gemsbok Antelope " + PlayerPrefs.GetInt("GEMSBOCKANTELOPE")+"/"+purpose_gemsbockAntelope;	
		} else if (num == 11) {
			_text = "Hunt Giraffe "+ PlayerPrefs.GetInt("GIRAFFE")+"/"+purpose_giraffe;
		} else if (num == 12) {
			_text = "Hunt Goat " + PlayerPrefs.GetInt("GOAT")+"/"+purpose_goat;
		} else if (num == 13) {
			_text = "Hunt Impala "+ PlayerPrefs.GetInt("IMPALA")+ "/"+purpose_impala;
		} else if (num == 14) {
			_text = "Hunt Rabbit " + PlayerPrefs.GetInt("RABBIT")+"/"+purpose_rabbit;
		} else if (num == 15) {
			_text = "Hunt Red Fox " + PlayerPrefs.GetInt("REDFOX")+"/"+purpose_redfox;
		} else if (num == 16) {
			_text = "Hunt Rhino " + PlayerPrefs.GetInt("RHINO")+"/"+purpose_rhino;
		} else if (num == 17){
			_text = "Hunt Stag " + PlayerPrefs.GetInt("STAG")+"/"+purpose_stag;
		} else if (num == 18) {
			_text = "Hunt Tiger "+ PlayerPrefs.GetInt("TIGER")+ "/"+purpose_tiger;
		} else if (num == 19) {
			_text = "Hunt Wildebeest " + PlayerPrefs.GetInt("WILDEBEEST")+"/"+purpose_wildebeest;
		} else if (num == 20) {
			_text = "Hunt Wolf " + PlayerPrefs.GetInt("WOLF")+"/"+purpose_wolf;
		} else if (num == 21) {
			_text = "Hunt Zebra " + PlayerPrefs.GetInt("ZEBRA")+"/"+purpose_zebra;
		}

		return _text;
	}

	//--------------------------------------------
	//ObjectivesClose
	//--------------------------------------------
	void ObjectivesClose()
	{
		// Unlike OpenObjectives, this uses objectives without a null check, so it must be
		// assigned.
		objectives.SetActive (false);
		SetInterface (true);
	}

	//--------------------------------------------
	//Save_Point
	//--------------------------------------------
	void Save_Point(int _point)
	{
		// Shows the awarded amount on the player, then adds it to the persisted total. For
		// example, POINT 1000 plus 130 stores 1130.
		player.SendMessage ("ShowPoint", _point, SendMessageOptions.DontRequireReceiver);
		point = PlayerPrefs.GetInt ("POINT");

		point += _point;
		PlayerPrefs.SetInt ("POINT", point);
	}

	//--------------------------------------------
	//GetAnimalPoint
	//--------------------------------------------
	int GetAnimalPoint(int type)
	{
		// Keyed by hunt type code, not objective index. An unknown type gives 0 points; type 19
		// (tiger in Hunt) gives 8800.
		int point=0;
		if (type == 0) { 
			point = 130;
		} else if (type == 1) {
			point = 2850;
		} else if (type == 2) {
			point = 1800;
		} else if (type == 3) {
			point = 4320;
		} else if (type == 4) {
			point = 1800;
		} else if (type == 5) {
			point = 2350;
		} else if (type == 6) {
			point = 4150;
		} else if (type == 7) {
			point = 4550;
		} else if (type == 8) {
			point = 3210;
		} else if (type == 9) {
			point = 2300;
		} else if (type == 10) {
			point = 240;
		} else if (type == 11) {
			point = 3150;
		} else if (type == 12) {
			point = 3850;
		} else if (type == 13) {
			point = 450;
		} else if (type == 14) {
			point = 900;
		} else if (type == 15) {
			point = 1800;
		} else if (type == 16) {
			point = 5200;
		} else if (type == 17) {
			point = 4800;
		} else if (type == 18) {
			point = 3800;
		} else if (type == 19) {
			point = 8800;
		} else if (type == 20) {
			point = 3800;
		}
		return point;
	}

	//--------------------------------------------
	//Hunt
	//--------------------------------------------
	void Hunt(int type)
	{
		// Points are awarded in every game type and after all sub-missions are done. The early
		// return below only stops kill counting.
		Save_Point (GetAnimalPoint (type));

		if (game_type != 0 || sub_mission_data_cur >= sub_mission_data.Length) {
			return;
		}

		int cur_count;

		// Each branch counts the kill only when the current sub-mission entry is that animal's
		// objective index; any other kill earns points only. For example, type 0 with current
		// entry 14 raises RABBIT from 2 to 3. If purpose_rabbit is 3, the sub-mission advances and
		// RABBIT_DREAMLAND becomes 1.
		if (type == 0) {
			if (sub_mission_data [sub_mission_data_cur] == 14) {
				cur_count = PlayerPrefs.GetInt ("RABBIT");
				PlayerPrefs.SetInt ("RABBIT", cur_count + 1);

				if (purpose_rabbit == PlayerPrefs.GetInt ("RABBIT")) {
					Set_sub_mission_accomplished ();
					PlayerPrefs.SetInt ("RABBIT_DREAMLAND", 1);
				}
			}
		} else if (type == 1) {
			if (sub_mission_data [sub_mission_data_cur] == 6) {
				cur_count = PlayerPrefs.GetInt ("DONKYCOLT");
				PlayerPrefs.SetInt ("DONKYCOLT", cur_count + 1);
				if (purpose_donkycolt == PlayerPrefs.GetInt ("DONKYCOLT")) {
					Set_sub_mission_accomplished ();
					PlayerPrefs.SetInt ("DONKYCOLT_DREAMLAND", 1);
				}
			}
		} else if (type == 2) {
			if (sub_mission_data [sub_mission_data_cur] == 11) {
				cur_count = PlayerPrefs.GetInt ("GIRAFFE");
				PlayerPrefs.SetInt ("GIRAFFE", cur_count + 1);
				if (purpose_giraffe == PlayerPrefs.GetInt ("GIRAFFE")) {
					Set_sub_mission_accomplished ();
					PlayerPrefs.SetInt ("GIRAFFE_DREAMLAND", 1);
				}
			}
		} else if (type == 3) {
			if (sub_mission_data [sub_mission_data_cur] == 2) {
				cur_count = PlayerPrefs.GetInt ("BISON");
				PlayerPrefs.SetInt ("BISON", cur_count + 1);
				if (purpose_bison == PlayerPrefs.GetInt ("BISON")) {
					Set_sub_mission_accomplished ();
					PlayerPrefs.SetInt ("BISON_DREAMLAND", 1);
				}
			}
		} else if (type == 4) {
			if (sub_mission_data [sub_mission_data_cur] == 9) {
				cur_count = PlayerPrefs.GetInt ("FLUFFYSHEEP");
				PlayerPrefs.SetInt ("FLUFFYSHEEP", cur_count + 1);
				if (purpose_fluffySheep == PlayerPrefs.GetInt ("FLUFFYSHEEP")) {
					Set_sub_mission_accomplished ();
					PlayerPrefs.SetInt ("FLUFFYSHEEP_DREAMLAND", 1);
				}
			}
		} else if (type == 5) {
			if (sub_mission_data [sub_mission_data_cur] == 17) {
				cur_count = PlayerPrefs.GetInt ("STAG");
				PlayerPrefs.SetInt ("STAG", cur_count + 1);
				if (purpose_stag == PlayerPrefs.GetInt ("STAG")) {
					Set_sub_mission_accomplished ();
					PlayerPrefs.SetInt ("STAG_DREAMLAND", 1);
				}
			}
		} else if (type == 6) {
			if (sub_mission_data [sub_mission_data_cur] == 10) {
				cur_count = PlayerPrefs.GetInt ("GEMSBOCKANTELOPE");
				PlayerPrefs.SetInt ("GEMSBOCKANTELOPE", cur_count + 1);
				if (purpose_gemsbockAntelope == PlayerPrefs.GetInt ("GEMSBOCKANTELOPE")) {
					Set_sub_mission_accomplished ();
					PlayerPrefs.SetInt ("GEMSBOCKANTELOPE_DREAMLAND", 1);
				}
			}
		} else if (type == 7) {
			if (sub_mission_data [sub_mission_data_cur] == 3) {
				cur_count = PlayerPrefs.GetInt ("BROWNHORSE");
				PlayerPrefs.SetInt ("BROWNHORSE", cur_count + 1);
				if (purpose_brownhorse == PlayerPrefs.GetInt ("BROWNHORSE")) {
					Set_sub_mission_accomplished ();
					PlayerPrefs.SetInt ("BROWNHORSE_DREAMLAND", 1);
				}
			}
		} else if (type == 8) {
			if (sub_mission_data [sub_mission_data_cur] == 13) {
				cur_count = PlayerPrefs.GetInt ("IMPALA");
				PlayerPrefs.SetInt ("IMPALA", cur_count+1);
				if (purpose_impala == PlayerPrefs.GetInt ("IMPALA")) {
					Set_sub_mission_accomplished ();
					PlayerPrefs.SetInt ("IMPALA_DREAMLAND", 1);
				}
			}
		} else if (type == 9) {
			if (sub_mission_data [sub_mission_data_cur] == 20) {
				cur_count = PlayerPrefs.GetInt ("WOLF");
				PlayerPrefs.SetInt ("WOLF", cur_count+1);
				if (purpose_wolf == PlayerPrefs.GetInt ("WOLF")) {
					Set_sub_mission_accomplished ();
					PlayerPrefs.SetInt ("WOLF_DREAMLAND", 1);
				}
			}
		} else if (type == 10) {
			if (sub_mission_data [sub_mission_data_cur] == 4) {
				cur_count = PlayerPrefs.GetInt ("CHICKEN");
				PlayerPrefs.SetInt ("CHICKEN", cur_count + 1);
				if (purpose_chicken == PlayerPrefs.GetInt ("CHICKEN")) {
					Set_sub_mission_accomplished ();
					PlayerPrefs.SetInt ("CHICKEN_DREAMLAND", 1);
				}
			}
		} else if (type == 11) {
			if (sub_mission_data [sub_mission_data_cur] == 1) {
				cur_count = PlayerPrefs.GetInt ("BEAR");
				PlayerPrefs.SetInt ("BEAR", cur_count + 1);
				if (purpose_bear == PlayerPrefs.GetInt ("BEAR")) {
					Set_sub_mission_accomplished ();
					PlayerPrefs.SetInt ("BEAR_DREAMLAND", 1);
				}
			}
		} else if (type == 12) {
			if (sub_mission_data [sub_mission_data_cur] == 7) {
				cur_count = PlayerPrefs.GetInt ("COW");
				PlayerPrefs.SetInt ("COW", cur_count + 1);
				if (purpose_cow == PlayerPrefs.GetInt ("COW")) {
					Set_sub_mission_accomplished ();
					PlayerPrefs.SetInt ("COW_DREAMLAND", 1);
				}
			}
		} else if (type == 13) {
			if (sub_mission_data [sub_mission_data_cur] == 8) {
				cur_count = PlayerPrefs.GetInt ("PIG");
				PlayerPrefs.SetInt ("PIG", cur_count + 1);
				if (purpose_pig == PlayerPrefs.GetInt ("PIG")) {
					Set_sub_mission_accomplished ();
					PlayerPrefs.SetInt ("PIG_DREAMLAND", 1);
				}
			}
		} else if (type == 14) {
			if (sub_mission_data [sub_mission_data_cur] == 12) {
				cur_count = PlayerPrefs.GetInt ("GOAT");
				PlayerPrefs.SetInt ("GOAT", cur_count + 1);
				if (purpose_goat == PlayerPrefs.GetInt ("GOAT")) {
					Set_sub_mission_accomplished ();
					PlayerPrefs.SetInt ("GOAT_DREAMLAND", 1);
				}
			}
		} else if (type == 15) {
			if (sub_mission_data [sub_mission_data_cur] == 15) {
				cur_count = PlayerPrefs.GetInt ("REDFOX");
				PlayerPrefs.SetInt ("REDFOX", cur_count + 1);
				if (purpose_redfox == PlayerPrefs.GetInt ("REDFOX")) {
					Set_sub_mission_accomplished ();
					PlayerPrefs.SetInt ("REDFOX_DREAMLAND", 1);
				}
			}
		} else if (type == 16) {
			if (sub_mission_data [sub_mission_data_cur] == 16) {
				cur_count = PlayerPrefs.GetInt ("RHINO");
				PlayerPrefs.SetInt ("RHINO", cur_count + 1);
				if (purpose_rhino == PlayerPrefs.GetInt ("RHINO")) {
					Set_sub_mission_accomplished ();
					PlayerPrefs.SetInt ("RHINO_DREAMLAND", 1);
				}
			}

			// Counts every rhino kill in main mode while sub-missions remain, whether or not rhino
			// is the current target.
			PlayerPrefs.SetInt ("RHINO_TOTAL", PlayerPrefs.GetInt("RHINO_TOTAL")+1);
		} else if (type == 17) {
			if (sub_mission_data [sub_mission_data_cur] == 19) {
				cur_count = PlayerPrefs.GetInt ("WILDEBEEST");
				PlayerPrefs.SetInt ("WILDEBEEST", cur_count + 1);
				if (purpose_wildebeest == PlayerPrefs.GetInt ("WILDEBEEST")) {
					Set_sub_mission_accomplished ();
					PlayerPrefs.SetInt ("WILDEBEEST_DREAMLAND", 1);
				}
			}
		} else if (type == 18) {
			if (sub_mission_data [sub_mission_data_cur] == 21) {
				cur_count = PlayerPrefs.GetInt ("ZEBRA");
				PlayerPrefs.SetInt ("ZEBRA", cur_count + 1);
				if (purpose_zebra == PlayerPrefs.GetInt ("ZEBRA")) {
					Set_sub_mission_accomplished ();
					PlayerPrefs.SetInt ("ZEBRA_DREAMLAND", 1);
				}
			}
		} else if (type == 19) {
			if (sub_mission_data [sub_mission_data_cur] == 18) {
				cur_count = PlayerPrefs.GetInt ("TIGER");
				PlayerPrefs.SetInt ("TIGER", cur_count + 1);

				if (purpose_tiger == PlayerPrefs.GetInt ("TIGER")) {
					Set_sub_mission_accomplished ();
					PlayerPrefs.SetInt ("TIGER_DREAMLAND", 1);
				}
			}
		} else if (type == 20) {
			if (sub_mission_data [sub_mission_data_cur] == 0) {
				cur_count = PlayerPrefs.GetInt ("ELEPHANT");
				PlayerPrefs.SetInt ("ELEPHANT", cur_count + 1);

				if (purpose_elephant == PlayerPrefs.GetInt ("ELEPHANT")) {
					Set_sub_mission_accomplished ();
					PlayerPrefs.SetInt ("ELEPHANT_DREAMLAND", 1);
				}
			}
		}
		
		// Refreshes the label after counters change. Calls that return early do not reach this
		// line.
		Update_HuntList ();
	}

	//--------------------------------------------
	//HUNTER LIST
	//--------------------------------------------
	void HunterListClose()
	{
		//HUNTER LIST
		if (huntList) {
			// Hiding the hunt list always re-enables the interface, even if huntList is
			// unassigned.
			huntList.SetActive (false);
		}
		SetInterface (true);
	}
	
	//--------------------------------------------
	void HunterListOpen()
	{
		// Ignores a second open. Unlike HunterListClose, this needs huntList and gamePaused
		// assigned.
		if (huntList.activeSelf == true) {
			return;
		}

		huntList.SetActive(true);
		gamePaused.SetActive (false);
		SetInterface (false);
	}

	//--------------------------------------------
	//CHARACTER HUD
	//--------------------------------------------
	void SetCharacterHud(bool flag)
	{
		//ANIMALS
		if (animals) {
			// BroadcastMessage reaches the object and all its children. DontRequireReceiver lets
			// children without a CharacterHUD_SetOnOff handler pass silently. The player is
			// broadcast to without a null check.
			animals.BroadcastMessage ("CharacterHUD_SetOnOff", flag, SendMessageOptions.DontRequireReceiver);
		}
		
		//PLAYER
		player.BroadcastMessage ("CharacterHUD_SetOnOff", flag, SendMessageOptions.DontRequireReceiver);
	}
	
	//--------------------------------------------
	//PAUSE
	//--------------------------------------------
	void GamePausedClose()
	{
		// HunterListClose already turns the interface back on before the pause panel is hidden.
		HunterListClose ();

		gamePaused.SetActive (false);
		SetInterface (true);
	}
	
	//--------------------------------------------
	void GamePausedOpen()
	{
		// Pause will not open over the pause, hunt list or objectives panel. All three objects
		// must be assigned for this check.
		if (gamePaused.activeSelf == true || huntList.activeSelf == true || objectives.activeSelf == true) {
			return;
		}

		//HUNTER LIST
		HunterListClose ();

		gamePaused.SetActive (true);
		SetInterface (false);

		// Outside main mode, sub_mission_data is never assigned, so the buttons leading to the
		// hunt list and objectives are hidden.
		if (game_type != 0) {
			paused_button_hunt_list.SetActive (false);
			paused_button_objectives_animal.SetActive (false);
		}
	}

	//--------------------------------------------
	//Update_HuntList
	//--------------------------------------------
	void Update_HuntList()
	{
		// Writes one "current / target" line per animal for the area. Counts outside 0..4 leave
		// the label untouched.
		if (huntList_Count == 0) {
			if (label_huntList) {
				label_huntList.text = 
				"RABBIT: "+PlayerPrefs.GetInt("RABBIT")+" / "+purpose_rabbit+ "\n\n"+
				"FLUFFY SHEEP: "+PlayerPrefs.GetInt("FLUFFYSHEEP")+" / "+purpose_fluffySheep+ "\n\n"+
				"STAG: "+PlayerPrefs.GetInt("STAG")+" / "+purpose_stag+ "\n\n"+
				"GEMSBOK ANTELOPE: "+PlayerPrefs.GetInt("GEMSBOCKANTELOPE")+" / "+purpose_gemsbockAntelope+ "\n\n"+
				"GIRAFFE: "+PlayerPrefs.GetInt("GIRAFFE")+" / "+purpose_giraffe;
			}
		} else if (huntList_Count == 1) {
			if (label_huntList) {
				label_huntList.text=
				"CHICKEN: "+PlayerPrefs.GetInt("CHICKEN")+" / "+purpose_chicken+ "\n\n"+
				"PIG: "+PlayerPrefs.GetInt("PIG")+" / "+purpose_pig+ "\n\n"+
				"GOAT: "+PlayerPrefs.GetInt("GOAT")+" / "+purpose_goat+ "\n\n"+
				"COW: "+PlayerPrefs.GetInt("COW")+" / "+purpose_cow+ "\n\n"+
				"BEAR: "+PlayerPrefs.GetInt("BEAR")+ " / "+purpose_bear+ "\n\n"+
				"ELEPHANT: "+PlayerPrefs.GetInt("ELEPHANT")+ " / "+purpose_elephant;
			}
		} else if (huntList_Count == 2) {
			if (label_huntList) {
				label_huntList.text=
				"RABBIT: "+PlayerPrefs.GetInt("RABBIT")+" / "+purpose_rabbit+ "\n\n"+
				"GDONKY COLT: "+PlayerPrefs.GetInt("DONKYCOLT")+" / "+purpose_donkycolt+ "\n\n"+
				"IMPALA: "+PlayerPrefs.GetInt("IMPALA")+" / "+purpose_impala+ "\n\n"+
				"BROWN HORSE: " +PlayerPrefs.GetInt("BROWNHORSE")+ " / "+purpose_brownhorse+ "\n\n"+
				"WOLF: "+PlayerPrefs.GetInt("WOLF")+" / "+purpose_wolf+ "\n\n"+
				"BISON: "+PlayerPrefs.GetInt("BISON")+" / "+purpose_bison;
			}
		} else if (huntList_Count == 3) {
			if (label_huntList) {
				label_huntList.text=
				"ZEBRA: "+PlayerPrefs.GetInt("ZEBRA")+" / "+purpose_zebra+ "\n\n"+
				"WILDEBEEST: "+PlayerPrefs.GetInt("WILDEBEEST")+" / "+purpose_wildebeest+ "\n\n"+
				"RED FOX: "+PlayerPrefs.GetInt("REDFOX")+" / "+purpose_redfox+ "\n\n"+
				"RHINO: "+PlayerPrefs.GetInt("RHINO")+" / "+purpose_rhino;
			}
		} else if (huntList_Count == 4) {
			if (label_huntList) {
				label_huntList.text=
				"TIGER: "+PlayerPrefs.GetInt("TIGER")+" / "+purpose_tiger;
			}
		}
	}

	//--------------------------------------------
	//AllClear
	//--------------------------------------------
	void AllClear()
	{
		// Marks the area cleared under ALLCLEAR_<huntList_Count>, e.g. ALLCLEAR_2 = 1 for area 2.
		// mission_accomplished must be assigned.
		SetInterface (false);

		mission_accomplished.SetActive (true);

		PlayerPrefs.SetInt ("ALLCLEAR_"+huntList_Count, 1);
	}

	//--------------------------------------------
	//NextArea
	//--------------------------------------------
	void NextArea()
	{
		// Zeroes counters and the sub-mission index so the next area starts at its first
		// sub-mission. HUNTLIST is left as Start wrote it.
		InitSaveData ();

		int save_num = PlayerPrefs.GetInt ("HUNTLIST");
		// From area 0, HUNTLIST is 1 and "Life Of Leopard Story 1" loads. From area 4, HUNTLIST is
		// 5, so GAME_TYPE is set to 1 and DreamLand loads. Move_Scene goes to components on this
		// object.
		if (save_num <= 4) {
			SendMessage("Move_Scene", "Life Of Leopard Story "+save_num, SendMessageOptions.DontRequireReceiver);
		} else {
			PlayerPrefs.SetInt ("GAME_TYPE", 1);

			SendMessage("Move_Scene", "Life Of Leopard DreamLand", SendMessageOptions.DontRequireReceiver);
		}
	}

	//--------------------------------------------
	//InitSaveData
	//--------------------------------------------
	void InitSaveData() 
	{
		// Resets the 21 per-animal counters, SUBMISSION_ACCOMPLISHED and SUB_MISSION_DATA_CUR.
		// POINT, HUNTLIST, RHINO_TOTAL and the _DREAMLAND and ALLCLEAR_ flags are kept.
		PlayerPrefs.SetInt ("RABBIT", 0);
		PlayerPrefs.SetInt ("DONKYCOLT", 0);
		PlayerPrefs.SetInt ("GIRAFFE", 0);
		PlayerPrefs.SetInt ("BISON", 0);
		PlayerPrefs.SetInt ("FLUFFYSHEEP", 0);
		PlayerPrefs.SetInt ("STAG", 0);
		PlayerPrefs.SetInt ("GEMSBOCKANTELOPE", 0);
		PlayerPrefs.SetInt ("BROWNHORSE", 0);
		PlayerPrefs.SetInt ("IMPALA", 0);
		PlayerPrefs.SetInt ("WOLF", 0);
		PlayerPrefs.SetInt ("CHICKEN", 0);
		PlayerPrefs.SetInt ("BEAR", 0);
		PlayerPrefs.SetInt ("COW", 0);
		PlayerPrefs.SetInt ("PIG", 0);
		PlayerPrefs.SetInt ("GOAT", 0);
		PlayerPrefs.SetInt ("REDFOX", 0);
		PlayerPrefs.SetInt ("RHINO", 0);
		PlayerPrefs.SetInt ("WILDEBEEST", 0);
		PlayerPrefs.SetInt ("ZEBRA", 0);
		PlayerPrefs.SetInt ("TIGER", 0);
		PlayerPrefs.SetInt ("ELEPHANT", 0);

		PlayerPrefs.SetInt ("SUBMISSION_ACCOMPLISHED", 0);
		
		PlayerPrefs.SetInt ("SUB_MISSION_DATA_CUR", 0);
	}
	
	//--------------------------------------------
	void Destroy_FloatText()
	{
	}

	//--------------------------------------------
	//Sub_Mission_accomplished
	//--------------------------------------------
	void Set_sub_mission_accomplished()
	{
		// The new index is saved at once, so a scene restart resumes at the next sub-mission.
		sub_mission_data_cur++;
		PlayerPrefs.SetInt ("SUB_MISSION_DATA_CUR", sub_mission_data_cur);

		// Stops the player's attack and resets the joystick. A GameObject named "Joystick" with a
		// UIJoystick component must exist.
		player.SendMessage ("AttackOFF", SendMessageOptions.DontRequireReceiver);
		UIJoystick uiJoystick = GameObject.Find ("Joystick").GetComponent<UIJoystick> ();
		uiJoystick.SendMessage ("ResetJoystick", SendMessageOptions.DontRequireReceiver);

		// If sub-missions remain, shows the popup and retargets; SubMissionAccomplished_Close
		// later reopens objectives. After the last one, AllClear runs instead.
		if (sub_mission_data_cur < sub_mission_data.Length) {
			SetInterface (false);
			sub_mission_accomplished.SetActive (true);

			Set_Target ();
		} else {
			AllClear ();
		}
	}

	//--------------------------------------------
	//Set_Target
	//--------------------------------------------
	void Set_Target()
	{
		// The current entry is read before the length check, so sub_mission_data must already be
		// set.
		int animal_num = sub_mission_data [sub_mission_data_cur];
		if (objectives_animal.Length <= 0) {
			return;
		}
		// The objective panel's name doubles as the tag of the animal group's parent. The group's
		// children with a CharacterController are the huntable animals.
		GameObject animals_parnets = GameObject.FindGameObjectWithTag (objectives_animal [animal_num].name);
		UnityEngine.Debug.Log ("objectives_animal[ animal_num ].name: " + objectives_animal [animal_num].name);

		//ex. Rabbit → Group → Rabbit(1 .. n)
		CharacterController[] _animals = animals_parnets ? animals_parnets.GetComponentsInChildren<CharacterController> () : new CharacterController[0];

		// Restores the previous group's tag first, so only the current group carries "Target".
		if (target_tag_pre != null) {
			Set_InitTarget_Tag (target_tag_pre);
		}

		if (animals_parnets && _animals.Length > 0) {
			// Only the first animal's tag is remembered, so the whole group is restored to that
			// one tag.
			target_tag_pre = _animals[0].tag;
		}

		foreach (CharacterController _animal in _animals) {
			_animal.gameObject.tag = "Target";
		}
	}

	//--------------------------------------------
	void Set_InitTarget_Tag(string tag)
	{
		// Every object tagged "Target" receives the given tag, not just the previous group.
		GameObject[] _animals = GameObject.FindGameObjectsWithTag ("Target");
		foreach (GameObject _animal in _animals) {
			_animal.tag = tag;
		}
	}

	//--------------------------------------------
	void SubMissionAccomplished_Close()
	{
		// Closing the popup leads straight into the next objective screen, which uses the already
		// advanced index.
		sub_mission_accomplished.SetActive (false);
		OpenObjectives ();
	}

	//--------------------------------------------
	//Hunt List
	//--------------------------------------------
	IEnumerator Popup_HuntList(int time)
	{
		// Coroutine that must be started with StartCoroutine. It waits the given whole number of
		// seconds, then opens the hunt list unless it is already open.
		yield return new WaitForSeconds(time);

		HunterListOpen ();
	}


	//--------------------------------------------
	//Game Over
	//--------------------------------------------
	void Button_GameOver() {
		// Leaves for the main scene through a Move_Scene handler on this object, if one exists.
		SendMessage("Move_Scene", "Life Of Leopard Main", SendMessageOptions.DontRequireReceiver);
	}

	//Button_DreamLand
	void Button_DreamLand() {
		// GAME_TYPE is written before the scene change so the next Start takes the dreamland
		// branch.
		PlayerPrefs.SetInt ("GAME_TYPE", 1);
		SendMessage("Move_Scene", "Life Of Leopard DreamLand", SendMessageOptions.DontRequireReceiver);
	}

	void GameOver()
	{
		// gameOver must be assigned.
		gameOver.SetActive (true);
	}
}
