/*
 * Checks the saved upgrade levels of the chosen character. Start fills EncryptedPlayerPrefs.keys
 * before any encrypted value is read. Check_Hack then reads four stat levels and turns each into
 * the total points those levels cost, using LevelUP. When the sum reaches the threshold, it sets
 * hack_flag and stores PASS = 1. The whole check is skipped when EFFECT_WOLF_FIRE holds 2.
 */
using UnityEngine;

public class HackCheck : MonoBehaviour
{
	public int Attack_Level;
	public int Defence_Level;
	public int Speed_Level;
	public int Strngth_Level;
	public float need_point;
	public bool hack_flag;
	
	/// <summary>
	/// This is the default threshold; Check_Hack replaces it with the stored HACK_POINT only when
	/// that value exceeds 10,000,000.
	/// </summary>
	public float heck_point = 30000000f;
	// Use this for initialization
	void Start ()
	{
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
	}
	
	public void Check_Hack() {
		
		int pay_flag = EncryptedPlayerPrefs.GetInt ("EFFECT_WOLF_FIRE");
		Debug.Log("pay_flag: " + pay_flag);
		if(pay_flag == 2) {
			return;
		}
		
		
		// START_CHARACTER is read as 1-based, while the per-character keys use a 0-based suffix: a
		// stored 1 reads keys ending in "_0", and an unset value (GetInt returns 0) gives the
		// suffix "_-1".
		int start_character = PlayerPrefs.GetInt ("START_CHARACTER") - 1;
		Attack_Level = EncryptedPlayerPrefs.GetInt ("STATUS_LEVEL_0_" + start_character);
		Defence_Level = EncryptedPlayerPrefs.GetInt ("STATUS_LEVEL_1_" + start_character);
		Speed_Level = EncryptedPlayerPrefs.GetInt ("STATUS_LEVEL_2_" + start_character);
		Strngth_Level = EncryptedPlayerPrefs.GetInt ("STATUS_LEVEL_3_" + start_character);
		
		Debug.Log("Attack_Level: " + Attack_Level);
		Debug.Log("Defence_Level: " + Defence_Level);
		Debug.Log("Speed_Level: " + Speed_Level);
		Debug.Log("Strngth_Level: " + Strngth_Level);
		
		
		need_point = LevelUP(0, Attack_Level);
		need_point += LevelUP(1, Defence_Level);
		need_point += LevelUP(2, Speed_Level);
		need_point += LevelUP(3, Strngth_Level);
		Debug.Log("need_point: " + need_point);
		
		float heck_point_temp = EncryptedPlayerPrefs.GetFloat("HACK_POINT");
		Debug.Log("heck_point_temp: " + heck_point_temp);	
		
		// A stored value of 0, or anything up to 10,000,000, leaves the current heck_point in
		// place.
		if(heck_point_temp > 10000000f) {
			heck_point = heck_point_temp;
		}
		Debug.Log("heck_point: " + heck_point);
		
		if(need_point >= heck_point) {
			Debug.Log("Start Data Init=================");
			hack_flag = true;
			EncryptedPlayerPrefs.SetInt ("PASS", 1);
		}
	}
	
	//업그레이드에 필요한 점수를 구한다.
	float LevelUP(int type, int level) {
		// Adds the cost of each level from 1 through level, so a level of 0 or below returns 0.
		// Example, type 0 and level 2: level 1 costs 1000+960=1960, level 2 costs 1000+1440=2440,
		// total 4400.
		float sum = 0;
		for(int i=1; i<level+1; i++) {
			sum += Level_NeedPoint(type, i);	
		}
		
		return sum;
	}
	
	int Level_NeedPoint(int type, int level)
	{
    	// Each level costs a base of 1000 plus 1000*(level+1) times a factor of 0.48 minus 0.1 per
    	// type index, so higher type indices cost less. The cast to int truncates the fractional
    	// part.
    	int need_pieces = 1000+(int)(1000*(level+1)*(0.48-type*0.1));
	    return need_pieces;
	}
}
