/*
 * The ad step of the online start (ForceOnline_Preferences waits for end_flag). No ad service is built in,
 * so no ad can be shown and the step ends at once.
 */
using UnityEngine;

public class UnityAds : MonoBehaviour {

	public bool end_flag = false;

	void Start () {
		Debug.Log("UnityAds: no ad to show");
		end_flag = true;
	}
}
