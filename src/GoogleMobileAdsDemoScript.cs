/*
 * Keeps one AdMob banner and one interstitial alive across scene loads. Awake makes the object
 * persistent and starts loading both ads with the unit ids set in the inspector, and the banner
 * sits at the bottom of the screen. Other scripts find this object by name and call
 * ShowInterstitial, which does nothing until the interstitial has loaded. When an interstitial
 * closes, its handler requests a fresh one so the next call has something to show. Every other
 * handler only logs.
 */
using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	BannerView bannerView;
	InterstitialAd interstitial;

	public string _adUnitIdBaner = null;
	public string _adUnitIdInterstitial = null;

	void Awake(){
		// Persisting the object keeps its ads and handlers alive through Application.LoadLevel, so
		// later scenes can still find it and call ShowInterstitial.
		DontDestroyOnLoad (gameObject);
		RequestBanner ();
		RequestInterstitial ();
	}

	private void RequestBanner() {
		// Serialized inspector values are applied before Awake runs, so the id set on the
		// component is already in place here.
		string adUnitId = this._adUnitIdBaner;
		this.bannerView = new BannerView (adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		// Register for ad events.
		this.bannerView.AdLoaded += this.HandleAdLoaded;
		this.bannerView.AdFailedToLoad += this.HandleAdFailedToLoad;
		this.bannerView.AdOpened += this.HandleAdOpened;
		this.bannerView.AdClosing += this.HandleAdClosing;
		this.bannerView.AdClosed += this.HandleAdClosed;
		this.bannerView.AdLeftApplication += this.HandleAdLeftApplication;
		// Load a banner ad.
		this.bannerView.LoadAd (this.createAdRequest());
	}

	private void RequestInterstitial() {
		string adUnitId = this._adUnitIdInterstitial;
		this.interstitial = new InterstitialAd(adUnitId);

		// Register for ad events.
		this.interstitial.AdLoaded += this.HandleInterstitialLoaded;
		this.interstitial.AdFailedToLoad += this.HandleInterstitialFailedToLoad;
		this.interstitial.AdOpened += this.HandleInterstitialOpened;
		this.interstitial.AdClosing += this.HandleInterstitialClosing;
		this.interstitial.AdClosed += this.HandleInterstitialClosed;
		this.interstitial.AdLeftApplication += this.HandleInterstitialLeftApplication;

		// Load an interstitial ad.
		this.interstitial.LoadAd(this.createAdRequest());
	}

	// Creates an ad request.
	private AdRequest createAdRequest() {
		// The builder has no options set, so this is a default request; the banner and every
		// interstitial load use it.
		return new AdRequest.Builder()
			.Build ();
	}

	// Show Interstitial Ad (Call this where you want to display ad)
	public void ShowInterstitial(){
		// A call made before loading finishes, or after a failed load, shows nothing and is not
		// queued for later.
		if (this.interstitial.IsLoaded()) {
			this.interstitial.Show();
		}
	}

	#region Banner callback handlers

	public void HandleAdLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLoaded event received.");
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		// Failures are only logged; the banner is not requested again.
		MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);

	}

	public void HandleAdOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdOpened event received");
	}

	void HandleAdClosing(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosing event received");
	}

	public void HandleAdClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLeftApplication event received");
	}

	#endregion

	#region Interstitial callback handlers

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLoaded event received.");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print(
			"HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosing event received");
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosed event received");
		// Reloading the same InterstitialAd object readies it for the next ShowInterstitial call.
		// A load that fails is only logged by HandleInterstitialFailedToLoad.
		this.interstitial.LoadAd(this.createAdRequest());
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLeftApplication event received");
	}
	#endregion
}
