/*
 * Shares one static end-of-game interstitial ad, loaded ahead so that Scene_Start_Game can show it.
 */
using UnityEngine;
using GoogleMobileAds.Api;
public class Admob_Interstitial : MonoBehaviour 
{
	public static InterstitialAd interstitial_end;
	public string adUnitId = "ADMOB_INTERSTITIAL_ID_PLACEHOLDER";

	void Start()
	{
		if(interstitial_end == null)
		{
			interstitial_end = new InterstitialAd(adUnitId);
			interstitial_end.LoadAd(new AdRequest.Builder().Build());
		}
	}
}
