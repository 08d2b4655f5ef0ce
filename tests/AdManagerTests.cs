using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdManagerTests : SceneTest {
	static ADManager ads => Get<ADManager> ("ADManager");

	[Fact]
	public void StartShowsOnlyTheSmartBannerAndASecondCopyDestroysItself () {
		// Reloads after the constructor redirected the console, so the lines that Start prints are
		// captured.
		EngineHost.Reset ();
		Program.LoadScene ();
		Assert.Equal (new[] { "AdMob banner smart at Top shown" }, Lines ().Where (line => line.StartsWith ("AdMob banner")));
		Assert.True (Advertisement.IsReady ());

		// The frame runs this copy's Start; the == null check holds once it is destroyed, because
		// the stub makes a destroyed object equal null.
		var second = new GameObject ("ADManager2").AddComponent<ADManager> ();
		EngineHost.RunFrame (0);
		Assert.True (second == null);
		Assert.Same (ads, ADManager.Instance);
	}

	[Fact]
	public void BannersShowAndHideButDoNotShowWhileAdsAreRemoved () {
		ads.ShowBannerTopLeftLarge ();
		ads.HideBannerTopLeftLarge ();
		PlayerPrefs.SetInt ("RemoveAD", 1);
		ads.ShowBannerBottomRight ();
		ads.HideBannerSmart ();
		Assert.Equal (new[] { "AdMob banner 280x250 at TopLeft shown", "AdMob banner 280x250 at TopLeft hidden", "AdMob banner smart at Top hidden" }, Lines ());
	}

	[Fact]
	public void GamePlayShowsTheUnityAdWhenReadyAndTheInterstitialWhenNot () {
		ads.ShowInterstitial ();
		ads.GamePlay ();
		// With no Unity ad ready, GamePlay falls back to the interstitial.
		Advertisement.adsAvailable = false;
		ads.GamePlay ();
		Assert.Equal (new[] { "AdMob interstitial shown", "Unity ad shown", "AdMob interstitial shown" }, Lines ());
	}

	[Fact]
	public void ExitBackPressAndInterstitialsShowNothingWhileAdsAreRemoved () {
		ads.Exit ();
		ads.BackPress ();
		ads.DestroyInterstitial ();
		ads.ShowInterstitial ();
		ads.ShowInterstitial ();
		PlayerPrefs.SetInt ("RemoveAD", 1);
		ads.Exit ();
		ads.BackPress ();
		ads.ShowInterstitial ();
		Assert.Equal (new[] { "Unity ad shown", "Unity ad shown", "AdMob interstitial shown" }, Lines ());
	}

	[Fact]
	public void ARewardedVideoPaysOnceThroughUnityAdsOrAdMob () {
		// 500 is the rewardCash set in LoadScene: it is paid once through the Unity Ads callback
		// and once through the AdMob reward event, and then no ad is shown and nothing is paid.
		ads.ShowRewarded ();
		Assert.Equal (500, Constant_UI.GetTotalCash ());
		Advertisement.adsAvailable = false;
		ads.ShowRewarded ();
		Assert.Equal (1000, Constant_UI.GetTotalCash ());
		ads.ShowRewarded ();
		Assert.Equal (1000, Constant_UI.GetTotalCash ());
		Assert.Equal (new[] { "Unity ad rewardedVideo shown", "AdMob rewarded video shown" }, Lines ());
	}
}
