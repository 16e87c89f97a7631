/*
 * Audits other players' stats over Photon RPCs. Send_Player_Data asks every other client for data,
 * and each client replies only when the request came from the master client. The reply carries the
 * user id, stored flags, grade, four stat levels, an assist value and the device identifier. The
 * receiver recomputes the point total with the same cost formula as HackCheck and, when
 * player_out_flag is set, sends Net_Player_Quit to players whose grade and totals fall outside
 * fixed bands. The quit and set-data handlers obey only the master client.
 */
using UnityEngine;

public class HackSearch : MonoBehaviour {

	private PhotonView _PhotonView;
	
	public bool check_flag;
	/// <summary>
	/// The kick test is strictly greater than this value: a grade of exactly 75 passes, 76 fails,
	/// and any negative grade fails too.
	/// </summary>
	public int player_out_grade = 75; //999기준으로 75 이상 인원 추방
	private float need_point;
	
	
	public string search_player_name;
	
	public bool player_out_flag;
	
	public float player_point = 30000000f;
	
	
	// Use this for initialization
	void Start () {
		
		EncryptedPlayerPrefs.keys = new string[21];
		EncryptedPlayerPrefs.keys[0] = "PREFS_KEY_PLACEHOLDER_0";
		EncryptedPlayerPrefs.keys[1] = "PREFS_KEY_PLACEHOLDER_1";
		EncryptedPlayerPrefs.keys[2] = "PREFS_KEY_PLACEHOLDER_2";
		EncryptedPlayerPrefs.keys[3] = "PREFS_KEY_PLACEHOLDER_3";
		EncryptedPlayerPrefs.keys[4] = "PREFS_KEY_PLACEHOLDER_4";
		EncryptedPlayerPrefs.keys[5] = "PREFS_KEY_PLACEHOLDER_5";
		EncryptedPlayerPrefs.keys[6] = "PREFS_KEY_PLACEHOLDER_6";
		EncryptedPlayerPrefs.keys[7] = "PREFS_KEY_PLACEHOLDER_7";
		EncryptedPlayerPrefs.keys[8] = "PREFS_KEY_PLACEHOLDER_8";
		EncryptedPlayerPrefs.keys[9] = "PREFS_KEY_PLACEHOLDER_9";
		EncryptedPlayerPrefs.keys[10] = "PREFS_KEY_PLACEHOLDER_10";
		EncryptedPlayerPrefs.keys[11] = "PREFS_KEY_PLACEHOLDER_11";
		EncryptedPlayerPrefs.keys[12] = "PREFS_KEY_PLACEHOLDER_12";
		EncryptedPlayerPrefs.keys[13] = "PREFS_KEY_PLACEHOLDER_13";
		EncryptedPlayerPrefs.keys[14] = "PREFS_KEY_PLACEHOLDER_14";
		EncryptedPlayerPrefs.keys[15] = "PREFS_KEY_PLACEHOLDER_15";
		EncryptedPlayerPrefs.keys[16] = "PREFS_KEY_PLACEHOLDER_16";
		EncryptedPlayerPrefs.keys[17] = "PREFS_KEY_PLACEHOLDER_17";
		EncryptedPlayerPrefs.keys[18] = "PREFS_KEY_PLACEHOLDER_18";
		EncryptedPlayerPrefs.keys[19] = "PREFS_KEY_PLACEHOLDER_19";
		EncryptedPlayerPrefs.keys[20] = "PREFS_KEY_PLACEHOLDER_20";
		
		_PhotonView = gameObject.GetComponent<PhotonView> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI() {
		if(!check_flag) {
			return;
		}
		
		// The debug button appears only in the macOS editor, and only while check_flag is set.
		if(Application.platform == RuntimePlatform.OSXEditor) {
		    if(GUI.Button(new Rect(Screen.width/2, 0, 200, 100), "Player_Data")) {
				Send_Player_Data();
		    }
		}
	}
	
	public void Send_Player_Data() {
		// PhotonTargets.Others leaves out the local client, so the caller never audits itself; the
		// local PhotonPlayer is sent as the argument.
		_PhotonView.RPC("Net_Rcv_And_Send_Player_Data", PhotonTargets.Others, PhotonNetwork.player);
	}
	
	
	/// <summary>
	/// Uses the same summation and cost formula as HackCheck, so the same levels give the same
	/// totals here and in the local check.
	/// </summary>
	float LevelUP(int type, int level) {
		float sum = 0;
		for(int i=1; i<level+1; i++) {
			sum += Level_NeedPoint(type, i);	
		}
		
		return sum;
	}
	
	int Level_NeedPoint(int type, int level)
	{
    	int need_pieces = 1000+(int)(1000*(level+1)*(0.48-type*0.1));
	    return need_pieces;
	}
	
	[PunRPC]
	private void Net_Rcv_And_Send_Player_Data(PhotonPlayer player, PhotonMessageInfo info) {
		Debug.Log("Net_Rcv_And_Send_Player_Data: " + player);
		// Requests from any client other than the master are dropped, so Send_Player_Data gets
		// answers only when the caller is the master.
		if(info.sender != PhotonNetwork.masterClient) {
			return;
		}
		
		int start_character = PlayerPrefs.GetInt ("START_CHARACTER") - 1;
		string _USER_ID = EncryptedPlayerPrefs.GetString("USER_ID_" + start_character);
		int _EFFECT_WOLF_FIRE = EncryptedPlayerPrefs.GetInt("EFFECT_WOLF_FIRE");
		int _PLAYER_GRADE = EncryptedPlayerPrefs.GetInt("PLAYER_GRADE_" + start_character);
		
		int level_attack = EncryptedPlayerPrefs.GetInt ("STATUS_LEVEL_0_" + start_character);
		int level_defence = EncryptedPlayerPrefs.GetInt ("STATUS_LEVEL_1_" + start_character);
		int level_move = EncryptedPlayerPrefs.GetInt ("STATUS_LEVEL_2_" + start_character);
		int level_strength = EncryptedPlayerPrefs.GetInt ("STATUS_LEVEL_3_" + start_character);
		// The assist key's suffix is the stored WOLF_BLOOD integer, not the character index.
		int honor = EncryptedPlayerPrefs.GetInt ("PLAYER_ASSIST_" + EncryptedPlayerPrefs.GetInt ("WOLF_BLOOD"));
		
		// The reply goes only to info.sender, which the check above has already confirmed is the
		// master client.
		_PhotonView.RPC("Net_Rcv_Player_Data", info.sender, PhotonNetwork.player, _USER_ID, _EFFECT_WOLF_FIRE, _PLAYER_GRADE, level_attack, level_defence, level_move, level_strength, honor, SystemInfo.deviceUniqueIdentifier);
	}
	
	/// <summary>
	/// Compares names exactly and stops at the first match, asking that one client to quit; if no
	/// name matches, nothing is sent.
	/// </summary>
	void Search_Player() {
		foreach(PhotonPlayer _photonPlayer in PhotonNetwork.playerList) {
			Debug.Log("_photonPlayer.name: " + _photonPlayer.name);
			if(_photonPlayer.name == search_player_name) {
				Debug.Log("Search_Player OK==========================");
				_PhotonView.RPC("Net_Player_Quit", _photonPlayer);
				break;
			}
		}
	}
	
	/// <summary>
	/// Sends fixed values (flag 2, grade 75, levels 480, 450, 307 and 806) to the first player with
	/// a matching name; that player stores them only if this client is the master.
	/// </summary>
	void Search_Player_Set_Data() {
		foreach(PhotonPlayer _photonPlayer in PhotonNetwork.playerList) {
			Debug.Log("_photonPlayer.name: " + _photonPlayer.name);
			if(_photonPlayer.name == search_player_name) {
				Debug.Log("Search_Player_Set_Data OK==========================");
				
				int _EFFECT_WOLF_FIRE = 2;
				int _PLAYER_GRADE = 75;			
				
				int level_attack = 480;
				int level_defence = 450;
				int level_move = 307; 
				int level_strength = 806;
				_PhotonView.RPC("Net_Player_Set_Data", _photonPlayer, _EFFECT_WOLF_FIRE, _PLAYER_GRADE, level_attack, level_defence, level_move, level_strength);
				break;
			}
		}
	}
	
	/// <summary>
	/// Behaves exactly like Search_Player: the matched player is sent Net_Player_Quit.
	/// </summary>
	void Search_Player_Set_Hack() {
		foreach(PhotonPlayer _photonPlayer in PhotonNetwork.playerList) {
			Debug.Log("_photonPlayer.name: " + _photonPlayer.name);
			if(_photonPlayer.name == search_player_name) {
				Debug.Log("Search_Player_Set_Hack OK==========================");
				_PhotonView.RPC("Net_Player_Quit", _photonPlayer);
				break;
			}
		}
	}
	
	[PunRPC]
	private void Net_Rcv_Player_Data(PhotonPlayer player, string _USER_ID, int _EFFECT_WOLF_FIRE, int _PLAYER_GRADE, int level_attack, int level_defence, int level_move, int level_strength, int honor, string deviceUniqueIdentifier, PhotonMessageInfo info) {
		Debug.Log("_USER_ID: " + _USER_ID + " / " + _EFFECT_WOLF_FIRE + " / " + _PLAYER_GRADE);
		// Replies that name a player other than their actual sender are dropped. need_point is a
		// shared field that each accepted reply overwrites.
		if(player != info.sender) {
			return;
		}
		
		need_point = LevelUP(0, level_attack);
		need_point += LevelUP(1, level_defence);
		need_point += LevelUP(2, level_move);
		need_point += LevelUP(3, level_strength);
		Debug.Log("need_point: " + need_point);
		
		if(player_out_flag) {
			// The tests run in order, and only the first match kicks. Example: grade 30, flag 0,
			// total 15,000,000 is not over 75 or negative and not over 60,000,000, so it reaches
			// the bands, where under 41 with more than 10,000,000 kicks.
			if(_PLAYER_GRADE > player_out_grade || _PLAYER_GRADE < 0) {
				Debug.Log("HACK _PLAYER_GRADE OUT");
				Debug.Log("+++++++++++++++++++++++HACK _PLAYER_POINT OUT");
				// The kick is an RPC to that player alone, which quits only if this client is the
				// master.
				_PhotonView.RPC("Net_Player_Quit", player);
				Debug.Log("+++++++++++++++++++++++HACK _PLAYER_POINT OUT");
			}
			
			
			else if(need_point > 60000000f && _EFFECT_WOLF_FIRE != 2 && 75 > _PLAYER_GRADE) {
				Debug.Log("75+++++++++++++++++++++++HACK _PLAYER_POINT OUT");
				_PhotonView.RPC("Net_Player_Quit", player);
				Debug.Log("75+++++++++++++++++++++++HACK _PLAYER_POINT OUT");
			}
			
			else if(_EFFECT_WOLF_FIRE != 2) {
				// Reached with a flag other than 2 and, for grades under 75, a total of at most
				// 60,000,000. Below 21 the limit is 1,000,000, from 21 to 40 it is 10,000,000,
				// from 41 to 70 it is 50,000,000, and grades 71 to 75 pass.
				if(21 > _PLAYER_GRADE && need_point > 1000000f) {
					Debug.Log("21+++++++++++++++++++++++HACK _PLAYER_POINT OUT");
					_PhotonView.RPC("Net_Player_Quit", player);
					Debug.Log("21+++++++++++++++++++++++HACK _PLAYER_POINT OUT");
				}
				else if(41 > _PLAYER_GRADE) {
					if(need_point > 10000000f) {
						Debug.Log("41+++++++++++++++++++++++HACK _PLAYER_POINT OUT");
						_PhotonView.RPC("Net_Player_Quit", player);
						Debug.Log("41+++++++++++++++++++++++HACK _PLAYER_POINT OUT");
					}					
				}
				else if(71 > _PLAYER_GRADE) {
					if(need_point > 50000000f) {
						Debug.Log("71+++++++++++++++++++++++HACK _PLAYER_POINT OUT");
						_PhotonView.RPC("Net_Player_Quit", player);
						Debug.Log("71+++++++++++++++++++++++HACK _PLAYER_POINT OUT");
					}
				}
			}
		}
	}

	[PunRPC]
	private void Net_Player_Quit(PhotonMessageInfo info) {
		// PASS is written before Application.Quit, and only when the RPC came from the master
		// client.
		if(info.sender != PhotonNetwork.masterClient) {
			return;
		}
		EncryptedPlayerPrefs.SetInt ("PASS", 1);
		Application.Quit();
	}
	
	[PunRPC]
	private void Net_Player_Set_Data(int _EFFECT_WOLF_FIRE, int _PLAYER_GRADE, int level_attack, int level_defence, int level_move, int level_strength, PhotonMessageInfo info) {
		Debug.Log("Net_Player_Set_Data===========================================");
		if(info.sender != PhotonNetwork.masterClient) {
			return;
		}
		// These keys carry no character suffix, so they are separate entries from the
		// per-character STATUS_LEVEL_n_ and PLAYER_GRADE_ keys that the reply handler reads.
		EncryptedPlayerPrefs.SetInt ("EFFECT_WOLF_FIRE", _EFFECT_WOLF_FIRE);
		EncryptedPlayerPrefs.SetInt ("PLAYER_GRADE", _PLAYER_GRADE);
		EncryptedPlayerPrefs.SetInt ("STATUS_LEVEL_0", level_attack);
		EncryptedPlayerPrefs.SetInt ("STATUS_LEVEL_1", level_defence);
		EncryptedPlayerPrefs.SetInt ("STATUS_LEVEL_2", level_move);
		EncryptedPlayerPrefs.SetInt ("STATUS_LEVEL_3", level_strength);
	}
}
