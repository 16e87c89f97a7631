/*
 * Shares one static banner ad view that other scripts can reach.
 */
using UnityEngine;
using GoogleMobileAds.Api;
public class Admob : MonoBehaviour 
{
	public static BannerView bannerView;	// 배너 광고 뷰
	public string adUnitId = "ADMOB_BANNER_ID_PLACEHOLDER";

	void Start()
	{
		DestroyBannerView();
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		bannerView.LoadAd(new AdRequest.Builder().Build());
	}
	void DestroyBannerView()
	{
		if(bannerView != null)
			bannerView.Destroy();
	}
	void DestroyBanner()
	{
		DestroyBannerView();
	}
}
