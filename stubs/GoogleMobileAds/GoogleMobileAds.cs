// Stand-in for the Google Mobile Ads plug-in: no ad ever loads; views keep whether they are shown or destroyed and log what they are asked.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50), SmartBanner = new AdSize(-1, -2);
		public readonly int width, height;
		public AdSize(int width, int height) { this.width = width; this.height = height; }
	}

	public class AdRequest
	{
		public class Builder { public AdRequest Build() { return new AdRequest(); } }
	}

	public class BannerView
	{
		public readonly string adUnitId;
		public bool IsShown { get; private set; }
		public bool IsDestroyed { get; private set; }

		public BannerView(string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; IsShown = true; }
		public void LoadAd(AdRequest request) { Debug.Log("BannerView: no ad to load"); }
		public void Show() { IsShown = !IsDestroyed; Debug.Log("BannerView.Show"); }
		public void Hide() { IsShown = false; Debug.Log("BannerView.Hide"); }
		public void Destroy() { IsShown = false; IsDestroyed = true; Debug.Log("BannerView.Destroy"); }
	}

	public class InterstitialAd
	{
		public readonly string adUnitId;
		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { Debug.Log("InterstitialAd: no ad to load"); }
		/// <summary>
		/// Always false in this stub, since no ad ever loads; the plug-in's IsLoaded turns true
		/// once a requested ad has loaded.
		/// </summary>
		public bool IsLoaded() { return false; }
		public void Show() { Debug.Log("InterstitialAd.Show: no ad loaded"); }
		public void Destroy() { }
	}
}
