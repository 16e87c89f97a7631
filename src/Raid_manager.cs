/*
 * Runs a networked boss raid. On the master client it reads which raid to load, sets the room's
 * player cap, spawns that raid's monsters at the respawn points as scene objects, and records how
 * many kills end the raid. Death_Boss counts kills down and sends each kill, and at zero the
 * result, through RPCs that every client checks against its own stored layer. State, the spawn
 * flag and the remaining count travel through OnPhotonSerializeView. Start caches the raid name
 * and this object's PhotonView, which Create_Boss and Death_Boss rely on.
 */
using UnityEngine;



public class Raid_manager : MonoBehaviour 
{
	/// <summary>
	/// Spawn points picked by fixed index or by position in the array. GOLEM uses indices 8 and 9,
	/// and the swarm raids in mode 1 use indices 0 to 9.
	/// </summary>
	public Transform[] respawn_boss;
	public string load_raid_boss;
	/// <summary>
	/// 0 means the boss is not spawned yet. Create_Boss moves it to 1, and Update does nothing in
	/// that state.
	/// </summary>
	public int state;
	public bool create_boss_flag;
	/// <summary>
	/// Kills still needed to end the raid. Create_Boss sets it to the number of monsters it
	/// spawned, and Death_Boss lowers it.
	/// </summary>
	public int boss_clear_count = 0;
	/// <summary>
	/// View ID of the player credited with the latest kill.
	/// </summary>
	public int hunter_viewID;

	private PhotonView _PhotonView;

	void Start ()
	{
		// Fills the shared EncryptedPlayerPrefs key table with 21 entries, replacing any earlier
		// array, before the RPC handlers read encrypted values.
		EncryptedPlayerPrefs.keys = new string[21];
		EncryptedPlayerPrefs.keys[0] = "KEY_PLACEHOLDER_01";
		EncryptedPlayerPrefs.keys[1] = "KEY_PLACEHOLDER_02";
		EncryptedPlayerPrefs.keys[2] = "KEY_PLACEHOLDER_03";
		EncryptedPlayerPrefs.keys[3] = "KEY_PLACEHOLDER_04";
		EncryptedPlayerPrefs.keys[4] = "KEY_PLACEHOLDER_05";
		EncryptedPlayerPrefs.keys[5] = "KEY_PLACEHOLDER_06";
		EncryptedPlayerPrefs.keys[6] = "KEY_PLACEHOLDER_07";
		EncryptedPlayerPrefs.keys[7] = "KEY_PLACEHOLDER_08";
		EncryptedPlayerPrefs.keys[8] = "KEY_PLACEHOLDER_09";
		EncryptedPlayerPrefs.keys[9] = "KEY_PLACEHOLDER_10";
		EncryptedPlayerPrefs.keys[10] = "KEY_PLACEHOLDER_11";
		EncryptedPlayerPrefs.keys[11] = "KEY_PLACEHOLDER_12";
		EncryptedPlayerPrefs.keys[12] = "KEY_PLACEHOLDER_13";
		EncryptedPlayerPrefs.keys[13] = "KEY_PLACEHOLDER_14";
		EncryptedPlayerPrefs.keys[14] = "KEY_PLACEHOLDER_15";
		EncryptedPlayerPrefs.keys[15] = "KEY_PLACEHOLDER_16";
		EncryptedPlayerPrefs.keys[16] = "KEY_PLACEHOLDER_17";
		EncryptedPlayerPrefs.keys[17] = "KEY_PLACEHOLDER_18";
		EncryptedPlayerPrefs.keys[18] = "KEY_PLACEHOLDER_19";
		EncryptedPlayerPrefs.keys[19] = "KEY_PLACEHOLDER_20";
		EncryptedPlayerPrefs.keys[20] = "KEY_PLACEHOLDER_21";

		// Raid name chosen before this scene loaded. It selects both the player cap and the spawn
		// branch in Create_Boss.
		load_raid_boss = PlayerPrefs.GetString("LOAD_RAID_BOSS");
		_PhotonView = gameObject.GetComponent<PhotonView>();
	}
	/// <summary>
	/// Polled every frame. The flag check stops Create_Boss from running twice even while state is
	/// still 0.
	/// </summary>
	void Update () 
	{
		// 방장만...
		if( PhotonNetwork.isMasterClient == false )	return;

		///////////////////////////////////////////////////////////////
		// 레이드 시작준비...
		if( state == 0 )
		{
			// 몬스터 캐릭생성.

			if( create_boss_flag == false )
				Create_Boss();
		}
		///////////////////////////////////////////////////////////////
		else if( state == 1 )
		{

		}
	}

	void Create_Boss()
	{
		Transform respawn_position = null;

		// 0 is the normal mode. 1 adds extra or different monsters and, for the three swarm raids,
		// lowers the player cap. Any other value runs only the code outside the mode checks.
		int boss_mode = PlayerPrefs.GetInt("BOSS_MODE");

		// skeleton, Hellhound, EVIL_WATCHER
		if( load_raid_boss == "skeleton" || load_raid_boss == "Hellhound" || load_raid_boss == "EVIL_WATCHER" )
		{
			// Player cap is set first: 10 for the swarm raids (8 in mode 1), 10 for TREE_ENT,
			// DRAGONIDE and WEREWOLF, and 16 for every other name, including Hellhound_Boss and
			// GOLEM.
			PhotonNetwork.room.maxPlayers = 10;
			if(boss_mode == 1)
				PhotonNetwork.room.maxPlayers = 8;
		}
		// TREE_ENT, DRAGONIDE, WEREWOLF
		else if( load_raid_boss == "TREE_ENT" || load_raid_boss == "DRAGONIDE" || load_raid_boss == "WEREWOLF" )
		{
			PhotonNetwork.room.maxPlayers = 10;
		}
		// 16player
		else
		{
			PhotonNetwork.room.maxPlayers = 16;
		}


		/////////////////////////////////////////////////////////////////////////////
		// 1_4. 화염의 동굴 Hellhound_Boss Hellhound 1마리, gargoyle 2마리
		if( load_raid_boss == "Hellhound_Boss" )
		{
			// Three kills in both modes: the boss at point 1 plus two flankers at points 0 and 2.
			boss_clear_count = 3;

			respawn_position = respawn_boss[1];
			PhotonNetwork.InstantiateSceneObject( "Raid Monsters/" + load_raid_boss, respawn_position.position, respawn_position.rotation, 0 , null);

			if (boss_mode == 0)
			{
				respawn_position = respawn_boss[0];
				PhotonNetwork.InstantiateSceneObject( "Raid Monsters/" + "gargoyle", respawn_position.position, respawn_position.rotation, 0 , null);
				
				respawn_position = respawn_boss[2];
				PhotonNetwork.InstantiateSceneObject( "Raid Monsters/" + "gargoyle", respawn_position.position, respawn_position.rotation, 0, null);
			}
			else if (boss_mode == 1)
			{
				respawn_position = respawn_boss[0];
				// Mode 1 swaps the gargoyles for CYCLOP_big, raised 3 units above the spawn
				// points.
				PhotonNetwork.InstantiateSceneObject( "Raid Monsters/" + "CYCLOP_big", respawn_position.position + Vector3.up * 3.0f, respawn_position.rotation, 0 , null);
				
				respawn_position = respawn_boss[2];
				PhotonNetwork.InstantiateSceneObject( "Raid Monsters/" + "CYCLOP_big", respawn_position.position + Vector3.up * 3.0f, respawn_position.rotation, 0, null);
			}
		}
		/////////////////////////////////////////////////////////////////////////////
		// 1_13. 골렘의 협곡
		else if( load_raid_boss == "GOLEM" )
		{
			boss_clear_count = 1;
			
			respawn_position = respawn_boss[8];
			// The GOLEM prefab path takes a _Controller suffix. Mode 1 adds a second one at point
			// 9, and then two kills are needed.
			PhotonNetwork.InstantiateSceneObject( "Raid Monsters/" + load_raid_boss + "_Controller", respawn_position.position, respawn_position.rotation, 0 , null);

			if (boss_mode == 1)
			{
				respawn_position = respawn_boss[9];
				PhotonNetwork.InstantiateSceneObject( "Raid Monsters/" + load_raid_boss  + "_Controller", respawn_position.position, respawn_position.rotation, 0 , null);
				boss_clear_count = 2;
			}
		}
		/////////////////////////////////////////////////////////////////////////////
		else if( load_raid_boss == "MUMMY" ||load_raid_boss == "CYCLOP" ||load_raid_boss == "VAMPIRE" ||load_raid_boss == "wyvern" ||load_raid_boss == "gargoyle" ||load_raid_boss == "Cave_Monster" ||
		         load_raid_boss == "CYCLOP_big" ||
		         load_raid_boss == "Demon" ||load_raid_boss == "bullhound" ||load_raid_boss == "fishman" ||
		         load_raid_boss == "TREE_ENT" || 
		         load_raid_boss == "DRAGONIDE" || 
		         load_raid_boss == "WEREWOLF" || 
		         load_raid_boss == "Snow_queen")
		{
			boss_clear_count = 1;
			
			// Uses the middle point. With 10 points, Length/2 is 5, and mode 1 adds a second
			// monster at index 9. With a single point, both monsters use index 0.
			respawn_position = respawn_boss[respawn_boss.Length/2];
			PhotonNetwork.InstantiateSceneObject( "Raid Monsters/" + load_raid_boss , respawn_position.position, respawn_position.rotation, 0 , null);

			if (boss_mode == 1)
			{

				respawn_position = respawn_boss[respawn_boss.Length-1];
				PhotonNetwork.InstantiateSceneObject("Raid Monsters/" + load_raid_boss, respawn_position.position, respawn_position.rotation, 0 , null);
				boss_clear_count = 2;
			}
		}
		/////////////////////////////////////////////////////////////////////////////
		// ORGE, TROLL , CERBERUS, CHIMERA
		else if( load_raid_boss == "ogre" || 
		         load_raid_boss == "TROLL" ||
		         load_raid_boss == "CHIMERA" ||
		         load_raid_boss == "CERBERUS")
		{
			// Two monsters go at the first and last points, and mode 1 adds a third in the middle,
			// so 2 or 3 kills are needed.
			boss_clear_count = 2;
			
			respawn_position = respawn_boss[0];
			PhotonNetwork.InstantiateSceneObject( "Raid Monsters/" + load_raid_boss, respawn_position.position, respawn_position.rotation, 0 , null);
			
			respawn_position = respawn_boss[respawn_boss.Length-1];
			PhotonNetwork.InstantiateSceneObject( "Raid Monsters/" + load_raid_boss, respawn_position.position, respawn_position.rotation, 0 , null);

			if (boss_mode == 1)
			{
				respawn_position = respawn_boss[respawn_boss.Length/2];
				PhotonNetwork.InstantiateSceneObject( "Raid Monsters/" + load_raid_boss, respawn_position.position, respawn_position.rotation, 0 , null);
				boss_clear_count = 3;
			}
		}
		/////////////////////////////////////////////////////////////////////////////
		// 10마리 : skeleton, Hellhound, EVIL_WATCHER
		else if( load_raid_boss == "skeleton" || 
		         load_raid_boss == "Hellhound" || 
		         load_raid_boss == "EVIL_WATCHER" )
		{
			// Spawns one monster at each of points 0 to 4. Mode 1 raises the target to 10 and
			// continues at points 5 to 9, so the array must hold at least 5 or 10 points.
			boss_clear_count = 5;
			
			for(int count=0; count < boss_clear_count; count++)
			{
				respawn_position = respawn_boss[count];
				PhotonNetwork.InstantiateSceneObject( "Raid Monsters/" + load_raid_boss, respawn_position.position, respawn_position.rotation, 0 , null);
			}
			
			if (boss_mode == 1)
			{
				boss_clear_count = 10;
				for(int count=5; count < boss_clear_count; count++)
				{
					respawn_position = respawn_boss[count];
					PhotonNetwork.InstantiateSceneObject( "Raid Monsters/" + load_raid_boss, respawn_position.position, respawn_position.rotation, 0 , null);
				}
			}
		}
		
		// Set even when no branch matched. In that case nothing spawns, boss_clear_count stays 0,
		// and the first Death_Boss call that finds the killer drops it below zero, which ends the
		// raid.
		create_boss_flag = true;
		// State 1 stops Update from calling Create_Boss again.
		state = 1;
	}

	/// <summary>
	/// Called once per kill with the killer's view ID and rewards. The count drops even when the
	/// killer's view is not found, but the RPCs and the end check only run when it is found.
	/// </summary>
	public void Death_Boss(int _hunter_viewID, float _exp, float _point)
	{
		hunter_viewID = _hunter_viewID;
		boss_clear_count --;

		// client 사냥터 해당 레이어 판별
		PhotonView player_PhotonView = PhotonView.Find(hunter_viewID);
		// PhotonView converts to bool through Unity's object check, so this is false when Find
		// returned nothing.
		if( player_PhotonView == true )
		{
			// netpacket
			_PhotonView.RPC("Net_Death_Boss", PhotonTargets.All, LayerMask.LayerToName(player_PhotonView.gameObject.layer), _exp, _point);

			//////////////////////////////////////////
			// 다잡았다...게임 끝...
			if( boss_clear_count <= 0 )
			{
				// Testing for zero or below also ends the raid when the count was already 0. Every
				// client gets the result, then the room is hidden from the list and closed to new
				// joins.
				_PhotonView.RPC("Net_Death_Boss_Result", PhotonTargets.All, LayerMask.LayerToName(player_PhotonView.gameObject.layer));

				//방을 목록에 표시되지 않도록 설정
				PhotonNetwork.room.visible = false;
				//방에 입실 할 수 없도록 변경합니다.
				PhotonNetwork.room.open = false;
			}
		}	
	}

	
	
	
	/// <summary>
	/// The writer sends state, flag and count, and readers take them back in the same order. A
	/// client that later becomes master already holds state 1 and the flag, so it does not spawn
	/// the boss again.
	/// </summary>
	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		if (stream.isWriting) 
		{
			stream.SendNext(state);
			stream.SendNext(create_boss_flag);		
			stream.SendNext(boss_clear_count);		
		} 
		else 
		{
			state = (int)stream.ReceiveNext();
			create_boss_flag = (bool)stream.ReceiveNext();
			boss_clear_count = (int)stream.ReceiveNext();
		}
	}
	
	
	
	
	//////////////////////////////////////////////////////////////////
	// Rpc communication.
	[PunRPC] 
	void Net_Death_Boss(string hunter_layer, float _exp, float _point)
	{		
		Debug.Log("Net_Death_Boss=========================");
		
		Debug.Log("Net_Death_Boss========================= hunter_layer: " + hunter_layer);
		Debug.Log("Net_Death_Boss========================= _exp: " + _exp);
		Debug.Log("Net_Death_Boss========================= _point: " + _point);

		// The layer name stands for the player's side. Only clients whose stored layer matches the
		// killer's pass the exp and points on, tagged "BOSS".
		string player_layer = EncryptedPlayerPrefs.GetString("USER_WOLF_LAYER");
		
		// Target에게만...
		if( hunter_layer == player_layer)
		{
			Debug.Log("hunter_layer : player_layer========================= " + hunter_layer + " == " + player_layer);

			// Uses the first RPC_Damage found in the scene to receive the reward.
			RPC_Damage rpc_damage = (RPC_Damage)FindObjectOfType(typeof(RPC_Damage));
			rpc_damage.Net_Last_Damage_Hunter(_exp, _point, "BOSS");
		}
	}

	[PunRPC] 
	void Net_Death_Boss_Result(string hunter_layer)
	{		
		Debug.Log("Net_Death_Boss_Result========================= " + hunter_layer);
		string player_layer = EncryptedPlayerPrefs.GetString("USER_WOLF_LAYER");
		
		// popup...
		GameObject popup = Instantiate(Resources.Load("Notice/Popup_Raid"), Vector3.zero, Quaternion.identity) as GameObject;
		Debug.Log("_Popup_Raid_Result: " + popup);
		// The popup prefab loads from Resources. The cast yields null when the asset is not a
		// GameObject, and this check skips that case.
		if( popup != null ) 
		{
			Popup_Raid_Result popup_raid_result = popup.GetComponent<Popup_Raid_Result>();
			if( popup_raid_result )
			{
				if( hunter_layer == player_layer)
				{
					// Winners get the victory popup and mark the current boss cleared. For
					// example, level 1 with boss 4 writes BOSS_CLEAR_HELLGATE_1_4 = 1, the key
					// Scene_Boss_Heart reads to colour hearts.
					popup_raid_result.Set_Init(true, null);

					int hellgate_level_select = PlayerPrefs.GetInt("HELLGATE_LEVEL_SELECT");
					int boss_select = PlayerPrefs.GetInt("HELLGATE_LEVEL_SELECT_CUR_" + hellgate_level_select);
					
					PlayerPrefs.SetInt( "BOSS_CLEAR_HELLGATE_" + hellgate_level_select + "_" + boss_select, 1 );
				}
				else
				{
					// Other sides see the name of the winning camp.
					popup_raid_result.Set_Init(false, "Victory Camp is " + Get_Camp(hunter_layer));
				}
			}
		}
	}

	/// <summary>
	/// Maps the four player layer names to camp names. Any other name returns null, which string
	/// concatenation turns into nothing, so the popup then reads just "Victory Camp is ".
	/// </summary>
	string Get_Camp(string layer_name)
	{
		string camp = null;
		if(layer_name == "Player")
			camp = "BARBARIAN";
		else if(layer_name == "Player_1")
			camp = "DWARF";
		else if(layer_name == "Player_2")
			camp = "KNIGHTS";
		else if(layer_name == "Player_3")
			camp = "TROLL";

		return camp;
	}
}
