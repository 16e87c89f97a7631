/*
 * Shares one static banner ad view that other scripts can reach.
 */
using UnityEngine;
using GoogleMobileAds.Api;
public class Admob : MonoBehaviour 
{
	public static BannerView bannerView;	// 배너 광고 뷰
}
