/*
 * Lets the master client collect saved progress values from the other players and add up what
 * their stat levels cost. The request RPC goes to every other client. Each one answers only if the
 * master sent it, replying to the sender with its stored values, and the handler logs the summed
 * level costs. The master can also make a client set a stored flag and quit.
 */
using UnityEngine;

public class New_Hack_Search : MonoBehaviour
{
	public float hack_time = 180f;
	public float check_time = 0;
	public string search_player_name;
	PhotonView _PhotonView;

	float need_point = 0;

	// Use this for initialization
	void Start ()
	{
		_PhotonView = GetComponent<PhotonView> ();
	}

	void OnGUI ()
	{
		// The debug buttons that start a request or a name search appear only when running in the
		// macOS editor.
		if (Application.platform == RuntimePlatform.OSXEditor) {
			if (GUI.Button (new Rect (Screen.width / 2, 0, 200, 100), "Player_Data")) {
				Send_Player_Data ();
			}
			if (GUI.Button (new Rect (Screen.width / 2, 100, 200, 100), "Search_Player_Set_Hack")) {
				Search_Player_Set_Hack ();
			}
		}
	}

	void Search_Player_Set_Hack ()
	{
		// This loop only logs names and stops at the first one that equals search_player_name; it
		// stores nothing.
		foreach (var _photonPlayer in PhotonNetwork.playerList) {
			Debug.Log ("_photonPlayer.name: " + _photonPlayer.name);
			if (_photonPlayer.name == search_player_name) {
				Debug.Log ("Search_Player_Set_Hack OK==========================");
				break;
			}
		}
	}

	public void Send_Player_Data ()
	{
		_PhotonView.RPC ("Net_Rcv_And_Send_Player_Data", PhotonTargets.Others, PhotonNetwork.player);
	}

	float LevelUP (int type, int level)
	{
		float need_point_2 = 0;
		
		// Adds the costs of levels 1 through level inclusive, so a level of 0 or less gives 0.
		for (int i = 1; level + 1 > i; i++) {
			need_point_2 += Level_NeedPoint (type, i);
		}
		
		return need_point_2;
	}

	int Level_NeedPoint (int type, int level)
	{
		// For example, type 0 at level 1 gives 1000 + (int)(1000 * 2 * 0.48) = 1960.
		int need_point = 1000 + (int)(1000 * (level + 1) * (0.48 - type * 0.1));
		return need_point;
	}

	[PunRPC]
	void Net_Rcv_And_Send_Player_Data (PhotonPlayer player, PhotonMessageInfo info)
	{
		if (info.sender != PhotonNetwork.masterClient) {
			return;
		}
		// Subtracting one turns the stored START_CHARACTER value into the suffix used by the
		// per-character keys.
		int start_character = PlayerPrefs.GetInt ("START_CHARACTER") - 1;
		string _USER_ID = EncryptedPlayerPrefs.GetString ("USER_ID_" + start_character);
		int _PAYMENT_FLAG = EncryptedPlayerPrefs.GetInt ("PAYMENT_FLAG");
		int _PLAYER_GRADE = EncryptedPlayerPrefs.GetInt ("PLAYER_GRADE_" + start_character);
		int level_attack = EncryptedPlayerPrefs.GetInt ("STATUS_LEVEL_0_" + start_character);
		int level_defence = EncryptedPlayerPrefs.GetInt ("STATUS_LEVEL_1_" + start_character);
		int level_move = EncryptedPlayerPrefs.GetInt ("STATUS_LEVEL_2_" + start_character);
		int level_strength = EncryptedPlayerPrefs.GetInt ("STATUS_LEVEL_3_" + start_character);
		// The four assist settings are summed and sent in the parameter that the receiver calls
		// honor.
		int config_assist = EncryptedPlayerPrefs.GetInt ("PLAYER_ASSIST_" + 0);
		config_assist += EncryptedPlayerPrefs.GetInt ("PLAYER_ASSIST_" + 1);
		config_assist += EncryptedPlayerPrefs.GetInt ("PLAYER_ASSIST_" + 2);
		config_assist += EncryptedPlayerPrefs.GetInt ("PLAYER_ASSIST_" + 3);
		float report_hack = EncryptedPlayerPrefs.GetFloat ("REPORT_HACK");
		_PhotonView.RPC ("Net_Rcv_Player_Data", info.sender, PhotonNetwork.player, _USER_ID, _PAYMENT_FLAG, _PLAYER_GRADE,
			level_attack, level_defence, level_move, level_strength, config_assist, SystemInfo.deviceUniqueIdentifier, report_hack);
	}

	[PunRPC]
	void Net_Rcv_Player_Data (PhotonPlayer player, string _USER_ID, int _EFFECT_WOLF_FIRE, int _PLAYER_GRADE, int level_attack, int level_defence
	                          , int level_move, int level_strength, int honor, string deviceUniqueIdentifier, float REPORT_HACK)
	{
		Debug.Log ("_USER_ID: " + _USER_ID + " / PAY: " + _EFFECT_WOLF_FIRE + " / _PLAYER_GRADE: " + _PLAYER_GRADE +
			" REPORT_HACK: " + REPORT_HACK);

		// Types 0 to 3 match attack, defence, move and strength, the same order as the
		// STATUS_LEVEL key indexes.
		need_point = LevelUP (0, level_attack);
		need_point += LevelUP (1, level_defence);
		need_point += LevelUP (2, level_move);
		need_point += LevelUP (3, level_strength);
		Debug.Log ("need_point: " + need_point);
	}

	[PunRPC]
	void Net_Player_Quit (PhotonMessageInfo info)
	{
		if (info.sender != PhotonNetwork.masterClient) {
			return;
		}
		EncryptedPlayerPrefs.SetInt ("PASS", 1);
		Application.Quit ();
	}
}
