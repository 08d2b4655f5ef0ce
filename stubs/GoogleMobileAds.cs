// Stand-in for the Google Mobile Ads plug-in for Unity (GoogleMobileAds.Api), which is not here and
// reaches no ad network: an ad loads at once, and showing or hiding one prints a line.
using System;

namespace GoogleMobileAds.Api {

	public static class MobileAds {
		public static void Initialize (string appId) {
		}
	}

	public enum AdPosition { Top, TopLeft, TopRight, BottomLeft, BottomRight }

	public class AdSize {
		readonly string label;

		AdSize (string label) {
			this.label = label;
		}

		public AdSize (int width, int height) : this (width + "x" + height) {
		}

		public static readonly AdSize Banner = new AdSize (320, 50);
		public static readonly AdSize SmartBanner = new AdSize ("smart");

		public override string ToString () => label;
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class BannerView {
		readonly string label;
		bool shown;

		/// <summary>
		/// The ad unit id is ignored here; the plug-in uses it to request ads.
		/// </summary>
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			label = "AdMob banner " + adSize + " at " + position;
		}

		/// <summary>
		/// This does nothing here, so a banner appears only on Show; the plug-in shows a banner
		/// once it loads.
		/// </summary>
		public void LoadAd (AdRequest request) {
		}

		public void Show () => SetShown (true);

		public void Hide () => SetShown (false);

		void SetShown (bool value) {
			if (value != shown)
				Console.WriteLine (label + (value ? " shown" : " hidden"));
			shown = value;
		}
	}

	public class InterstitialAd {
		bool loaded;

		public InterstitialAd (string adUnitId) {
		}

		public void LoadAd (AdRequest request) => loaded = true;

		public bool IsLoaded () => loaded;

		public void Show () {
			if (loaded)
				Console.WriteLine ("AdMob interstitial shown");
			loaded = false;
		}

		public void Destroy () => loaded = false;
	}

	public class Reward : EventArgs {
	}

	public class RewardBasedVideoAd {
		bool loaded;

		public static RewardBasedVideoAd Instance { get; internal set; } = new RewardBasedVideoAd ();

		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd (AdRequest request, string adUnitId) => loaded = true;

		public bool IsLoaded () => loaded;

		// A video watched to its end rewards the player.
		public void Show () {
			if (!loaded)
				return;
			loaded = false;
			Console.WriteLine ("AdMob rewarded video shown");
			OnAdRewarded?.Invoke (this, new Reward ());
		}
	}
}
