/*
 * Creates a banner at the top of the screen when the object starts, subscribes a logging handler
 * to each of its load, fail, open, closing, closed and leave-application events, requests an ad
 * and shows the banner. The banner is destroyed when this object is destroyed, and other scripts
 * can call Show and Hide while it exists.
 */
using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class Ads : MonoBehaviour {
	private BannerView bannerView;
	// Use this for initialization
	void Start () {
		bannerView = new BannerView("YOUR_AD_UNIT_ID", AdSize.Banner, AdPosition.Top);
		AdRequest request = new AdRequest.Builder().Build();

		// Called when an ad request has successfully loaded.
		bannerView.AdLoaded += HandleAdLoaded;
		// Called when an ad request failed to load.
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		// Called when an ad is clicked.
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		// Handlers are attached before LoadAd so that a load result raised by this request goes to
		// them.
		bannerView.LoadAd(request);
		// The banner is shown right after the request, without waiting for AdLoaded.
		Show ();
	}

	void OnDestroy ()
	{
		bannerView.Destroy();
	}

	public void Show(){
		bannerView.Show();
	}

	public void Hide(){
		bannerView.Hide();
	}

	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		// The failure text comes from the Message property of the event arguments.
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}

	void HandleAdClosing(object sender, EventArgs args)
	{
		print("HandleAdClosing event received");
	}

	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
}
