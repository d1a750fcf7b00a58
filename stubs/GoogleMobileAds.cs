// Stand-in for Google Mobile Ads (namespace GoogleMobileAds.Api): no network. A load succeeds at once; an ad
// shown, hidden or destroyed is a line on standard output; an interstitial or a rewarded video closes after it
// was shown.
using System;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize (string appId) { }
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize ("Banner"), MediumRectangle = new AdSize ("MediumRectangle");
		readonly string name;

		AdSize (string name) { this.name = name; }

		public override string ToString () { return name; }
	}

	public enum AdPosition { Top, TopLeft }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class BannerView
	{
		readonly AdSize size;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) { size = adSize; }

		public void LoadAd (AdRequest request) { OnAdLoaded?.Invoke (this, EventArgs.Empty); }
		public void Show () { Console.WriteLine ("AdMob " + size + " banner shown"); }
		public void Hide () { Console.WriteLine ("AdMob " + size + " banner hidden"); }
		public void Destroy () { Console.WriteLine ("AdMob " + size + " banner destroyed"); }
		public void SetPosition (int x, int y) { }
	}

	public class InterstitialAd
	{
		bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		// Set by the host: the player clicks each interstitial, which leaves the app, and closes it on return.
		public static bool clicked;

		public InterstitialAd (string adUnitId) { }

		public void LoadAd (AdRequest request)
		{
			loaded = true;
			OnAdLoaded?.Invoke (this, EventArgs.Empty);
		}

		public bool IsLoaded () { return loaded; }

		public void Show ()
		{
			loaded = false;
			Console.WriteLine ("AdMob interstitial shown");
			if (clicked)
				OnAdLeavingApplication?.Invoke (this, EventArgs.Empty);
			// In this stub OnAdClosed fires inside Show, unlike the Google Mobile Ads SDK, where
			// it fires once the player closes the ad.
			OnAdClosed?.Invoke (this, EventArgs.Empty);
		}
	}

	public class RewardBasedVideoAd
	{
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd ();
		bool loaded;
		public event EventHandler<EventArgs> OnAdClosed;

		public void LoadAd (AdRequest request, string adUnitId) { loaded = true; }

		public bool IsLoaded () { return loaded; }

		public void Show ()
		{
			loaded = false;
			Console.WriteLine ("AdMob rewarded video shown");
			OnAdClosed?.Invoke (this, EventArgs.Empty);
		}
	}
}
