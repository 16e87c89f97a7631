/*
 * Chooses the online start screen. With a network connection it waits one second, then checks each
 * frame until the server info has loaded with no server popup open and the ads have finished. It
 * then opens camp selection if none of the four save slots holds data, and the start game scene
 * otherwise. Without a network connection it only spawns an error notice.
 */
using UnityEngine;
using System.Collections;

public class ForceOnline_Preferences : MonoBehaviour {

	public Load_Server_Info _Load_Server_Info;	// 서버 목록
	public UnityAds _UnityAds;
	private bool start_flag = false;
	private bool end_flag = false;

	void Start () {
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			StartCoroutine(Delay());
		} else {
			Instantiate(Resources.Load("Notice/Preferences_Error_Network"), Vector3.zero, Quaternion.identity);
		}
	}

	IEnumerator Delay() {
		yield return new WaitForSeconds(1f);
		start_flag = true;
	}
	
	void Update () {
		if (!start_flag) return;
		if (end_flag)	 return;

		if (_Load_Server_Info.end_flag && !_Load_Server_Info.Popup_Server_flag && _UnityAds.end_flag) {
			end_flag = true;
			int create_player_flag = 0;

			// Stops at the first slot above zero; if all four slots are zero, as on a new install,
			// the flag stays 0.
			for (int i = 0; i < 4; i++) {
				create_player_flag = PlayerPrefs.GetInt("DATA_SAVE_" + i);
				if (create_player_flag > 0) {
					break;
				}
			}
			Debug.Log("CREATE_PLAER_FLAG: " + create_player_flag);

			if (create_player_flag == 0) {
				PlayerPrefs.SetInt("CREATE_PLAYER_SAVE_POSITION", 0);
				PlayerPrefs.SetInt("START_GAME_BACK_FLAG", 0);
				this.gameObject.SendMessage("Move_Scene", "4Force Online Select Camp", SendMessageOptions.DontRequireReceiver);
			} else {
				this.gameObject.SendMessage("Move_Scene", "4Force Online Start Game", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
