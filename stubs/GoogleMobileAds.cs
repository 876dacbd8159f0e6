// Stand-in for the AdMob plug-in (GoogleMobileAds.Api; an ad service, not rebuilt): an ad loads at
// once when its ad unit id is set and fails with a message when not; showing a loaded interstitial
// prints it and raises its opened, closing and closed events.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public sealed class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Bottom }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public abstract class AdView
	{
		readonly string adUnitId;
		protected bool loaded;

		protected AdView(string adUnitId) { this.adUnitId = adUnitId; }

		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public void LoadAd(AdRequest request)
		{
			if (string.IsNullOrEmpty(adUnitId))
			{
				AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
				return;
			}
			loaded = true;
			AdLoaded?.Invoke(this, EventArgs.Empty);
		}

		protected void Present()
		{
			loaded = false;
			Debug.Log("AdMob: showing " + GetType().Name + " " + adUnitId);
			AdOpened?.Invoke(this, EventArgs.Empty);
			AdClosing?.Invoke(this, EventArgs.Empty);
			AdClosed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class BannerView : AdView
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId) { }
	}

	public class InterstitialAd : AdView
	{
		public InterstitialAd(string adUnitId) : base(adUnitId) { }

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			if (loaded) Present();
		}
	}
}
