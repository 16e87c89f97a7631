/*
 * Sends player data on a repeating timer, but only when an encrypted flag is stored. Start reads
 * the flag and an optional interval, then primes the timer. Update counts time on the master
 * client, or on any client in the macOS editor, and calls HackSearch each time the interval
 * passes.
 */
using UnityEngine;

public class AutoHack : MonoBehaviour {

	int hack_flag = 0;
	public float hack_time = 180;
	public float hack_point = 600000000;
	public int hack_grade = 75;

	public float check_time;

	public HackSearch hackSearch;

	// Use this for initialization
	void Start () {
		// The key list is assigned before the EncryptedPlayerPrefs reads below.
		EncryptedPlayerPrefs.keys = new string[] {"KEY_PLACEHOLDER_01", "KEY_PLACEHOLDER_02", "KEY_PLACEHOLDER_03", "KEY_PLACEHOLDER_04", "KEY_PLACEHOLDER_05",
												 "KEY_PLACEHOLDER_06", "KEY_PLACEHOLDER_07", "KEY_PLACEHOLDER_08", "KEY_PLACEHOLDER_09", "KEY_PLACEHOLDER_10",
												 "KEY_PLACEHOLDER_11","KEY_PLACEHOLDER_12","KEY_PLACEHOLDER_13","KEY_PLACEHOLDER_14","KEY_PLACEHOLDER_15",
												 "KEY_PLACEHOLDER_16","KEY_PLACEHOLDER_17","KEY_PLACEHOLDER_18","KEY_PLACEHOLDER_19","KEY_PLACEHOLDER_20","KEY_PLACEHOLDER_21"};
		
		hack_flag = EncryptedPlayerPrefs.GetInt ("AUTOHACK_FLAG");
		
		// With the flag at 0, Start stops here and Update also returns at once, so nothing is ever
		// sent.
		if (hack_flag == 0)
			return;

		float time = EncryptedPlayerPrefs.GetFloat ("AUTOHACK_TIME");

		// A stored time of zero or less keeps the inspector value, which is 180 by default.
		if (time > 0) 
			hack_time = time;

		// Starting 30 seconds short makes the first send come 30 seconds in: with 180, check_time
		// starts at 150.
		check_time = hack_time - 30;
		
		hackSearch.player_out_flag = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (hack_flag == 0)
			return;

		if (Application.platform != RuntimePlatform.OSXEditor && PhotonNetwork.isMasterClient != true)
			return;
		
		check_time += Time.deltaTime;
		
		if (check_time > hack_time) {
			
			// Resetting to zero spaces later sends a full hack_time apart.
			check_time = 0;
			
			hackSearch.Send_Player_Data ();
		}
	}
}
