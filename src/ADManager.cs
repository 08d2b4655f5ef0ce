using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

/// <summary>
/// One persistent ad object shared across scenes; every Show call is skipped while "RemoveAD" is
/// nonzero, except the Unity Ads path in GamePlay.
/// </summary>
public class ADManager : MonoBehaviour {


	private RewardBasedVideoAd rewardBasedVideo;
	#region Singleton
	static ADManager _instance = null;  
	public static ADManager Instance  
	{  
		get   
		{  

			if(_instance == null)  
			{  
				// Lazy lookup for callers that run before Awake; if no ADManager is in the scene,
				// _instance stays null and the next line throws.
				_instance = FindObjectOfType<ADManager>();  
				DontDestroyOnLoad(_instance.gameObject);
			}  
			return _instance;  
		}  
	}  
	#endregion

	InterstitialAd interstitial = null;
	BannerView bannerViewSmart = null;
	BannerView bannerViewTopLeft = null;
	BannerView bannerViewTopRight = null;
	BannerView bannerViewBottomLeft = null;
	BannerView bannerViewBottomRight = null;

	BannerView bannerViewTopLeftLarge = null;
	BannerView bannerViewTopRightLarge = null;
	BannerView bannerViewBottomLeftLarge = null;
	BannerView bannerViewBottomRightLarge = null;

	int largeBannerWidth = 280;
	int largeBannerHeight = 250;
	string bannerSmart = null;
	string bannerTL = null;
	string bannerTR = null;
	string bannerBL = null;
	string bannerBR = null;
	string interstitialID = null;
	string rewardedVideoID = null; 
	string unityID = null;
	public bool isTest;
	// Gold paid for each rewarded video watched to its end.
	public int rewardCash;

	void Awake()  
	{  
		// The first instance survives scene loads; any later copy is destroyed so only one set of
		// banners exists.
		if (_instance == null) {
			_instance = this;  
			DontDestroyOnLoad (this);
		}  
		else if (this != _instance)
			Destroy (gameObject);
		//Initilize Admob

		MobileAds.Initialize (string.Empty);  

	}  

	void Start(){
	
		// With isTest set, the sample ad unit IDs are used for every banner, the interstitial and
		// the rewarded video.
		if (isTest) {
			bannerSmart = "ca-app-pub-3940256099942544/6300978111";
			bannerTL = "ca-app-pub-3940256099942544/6300978111";
			bannerTR = "ca-app-pub-3940256099942544/6300978111";
			bannerBL = "ca-app-pub-3940256099942544/6300978111";
			bannerBR = "ca-app-pub-3940256099942544/6300978111";
			interstitialID = "ca-app-pub-3940256099942544/1033173712";
			rewardedVideoID = "ca-app-pub-3940256099942544/5224354917";  
			unityID = "YOUR_UNITY_GAME_ID";
		} else {
			bannerSmart = "YOUR_ADMOB_BANNER_ID";
			bannerTL = "YOUR_ADMOB_BANNER_ID";
			bannerTR = "YOUR_ADMOB_BANNER_ID";
			bannerBL = "YOUR_ADMOB_BANNER_ID";
			bannerBR = "YOUR_ADMOB_BANNER_ID";
			interstitialID = "YOUR_ADMOB_INTERSTITIAL_ID";
			// In the non-test branch the rewarded video ID is an empty string.
			rewardedVideoID = "";
			unityID = "YOUR_UNITY_GAME_ID";
		}

		// Ad views must exist before ShowBannerSmart below, because each Show method dereferences
		// its view without a null check.
		InitilizeAdmob();  
		InitilizeUnity();
		// The rewarded video object is a shared singleton, so the handler is attached once here
		// rather than on each request.
		this.rewardBasedVideo = RewardBasedVideoAd.Instance;
		// Called when the user should be rewarded for watching a video. ***************************Video Handler
		this.rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded; 
		ShowBannerSmart ();
	}

	void InitilizeUnity(){
		Advertisement.Initialize (unityID,false);
	}

	/// <summary>
	/// Creates, loads and immediately hides every banner so later Show calls only toggle visibility
	/// instead of waiting for a load.
	/// </summary>
	public void InitilizeAdmob(){  
		
		// Each banner is hidden as soon as LoadAd is called; only the Show methods below make one
		// visible.
		bannerViewSmart = new BannerView(bannerSmart, AdSize.SmartBanner, AdPosition.Top);
			// Create an empty ad request *************SmartBanner
		AdRequest requestSmartBanner = new AdRequest.Builder().Build();
			// Load the banner with the request.
		bannerViewSmart.LoadAd(requestSmartBanner);
		bannerViewSmart.Hide ();

		bannerViewTopLeft = new BannerView(bannerTL, AdSize.Banner, AdPosition.TopLeft);
		// Create an empty ad request ********************TopLeft
		AdRequest requestTopLeft = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerViewTopLeft.LoadAd(requestTopLeft);
		bannerViewTopLeft.Hide ();

		bannerViewTopRight = new BannerView(bannerTR, AdSize.Banner, AdPosition.TopRight);
		// Create an empty ad request **********************TopRight
		AdRequest requestTopRight = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerViewTopRight.LoadAd(requestTopRight);
		bannerViewTopRight.Hide ();

		bannerViewBottomLeft = new BannerView(bannerBL, AdSize.Banner, AdPosition.BottomLeft);
		// Create an empty ad request **************BottomLeft
		AdRequest requestBottomLeft = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerViewBottomLeft.LoadAd(requestBottomLeft);
		bannerViewBottomLeft.Hide ();

		bannerViewBottomRight = new BannerView(bannerBR, AdSize.Banner, AdPosition.BottomRight);
		// Create an empty ad request ***********************BottomRight
		AdRequest requestBottomRight = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerViewBottomRight.LoadAd(requestBottomRight);
		bannerViewBottomRight.Hide ();

		// The large banners reuse the corner IDs from the small ones and differ only in size, 280
		// by 250.
		bannerViewTopLeftLarge = new BannerView(bannerTL, new AdSize(largeBannerWidth, largeBannerHeight), AdPosition.TopLeft);
		// Create an empty ad request **************************TopLeft
		AdRequest requestTopLeftLarge = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerViewTopLeftLarge.LoadAd(requestTopLeftLarge);
		bannerViewTopLeftLarge.Hide ();

		bannerViewTopRightLarge = new BannerView(bannerTR, new AdSize(largeBannerWidth, largeBannerHeight), AdPosition.TopRight);
		// Create an empty ad request **************************TopRight
		AdRequest requestTopRightLarge = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerViewTopRightLarge.LoadAd(requestTopRightLarge);
		bannerViewTopRightLarge.Hide ();

		bannerViewBottomLeftLarge = new BannerView(bannerBL, new AdSize(largeBannerWidth, largeBannerHeight), AdPosition.BottomLeft);
		// Create an empty ad request ***************************BottomLeft
		AdRequest requestBottomLeftLarge = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerViewBottomLeftLarge.LoadAd(requestBottomLeftLarge);
		bannerViewBottomLeftLarge.Hide ();

		bannerViewBottomRightLarge = new BannerView(bannerBR, new AdSize(largeBannerWidth, largeBannerHeight), AdPosition.BottomRight);
		// Create an empty ad request *******************************BottomRight
		AdRequest requestBottomRightLarge= new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerViewBottomRightLarge.LoadAd(requestBottomRightLarge);
		bannerViewBottomRightLarge.Hide ();
		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(interstitialID);
		// Create an empty ad request ****************************Interstitial
		AdRequest requestInterstitial = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(requestInterstitial);

		//Initiaalize Video
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		// Starts the first rewarded video load so ShowRewarded can succeed without waiting.
		RequestRewardBasedVideo ();
}

	//Reward ADMOB

	public void RequestRewardBasedVideo()  
	{  
		AdRequest request = new AdRequest.Builder().Build();  
		rewardBasedVideo.LoadAd(request, rewardedVideoID);  
	}  


	 AdRequest createAdRequest(){
		return new AdRequest.Builder().Build();
	}


	/* **************************TopLeft Banner Admob************************* */
	public void ShowBannerTopLeft(){
		// "RemoveAD" 0, or the key being absent, means ads are still enabled; any other value
		// suppresses the banner.
		if (PlayerPrefs.GetInt ("RemoveAD") == 0) {
			bannerViewTopLeft.Show ();
		}
	}
	/* **************************BanneTopRight Admob************************* */
	public void ShowBannerTopRight(){
		if (PlayerPrefs.GetInt ("RemoveAD") == 0) {
			bannerViewTopRight.Show ();
		}
	}
	/* **************************BannerBottomLeft Admob************************* */
	public void ShowBannerBottomLeft(){
		if (PlayerPrefs.GetInt ("RemoveAD") == 0) {
			bannerViewBottomLeft.Show ();
		}
	}
	/* **************************BannerBottomRight Admob************************* */
	public void ShowBannerBottomRight(){
		if (PlayerPrefs.GetInt ("RemoveAD") == 0) {
			bannerViewBottomRight.Show ();
		}
	}

	/* **************************TopLeftLarge Banner Admob************************* */
	public void ShowBannerTopLeftLarge(){
		if (PlayerPrefs.GetInt ("RemoveAD") == 0) {
			bannerViewTopLeftLarge.Show ();
		}
	}
	/* **************************BanneTopRightLarge Admob************************* */
	public void ShowBannerTopRightLarge(){
		if (PlayerPrefs.GetInt ("RemoveAD") == 0) {
			bannerViewTopRightLarge.Show ();
		}
	}
	/* **************************BannerBottomLeftLarge Admob************************* */
	public void ShowBannerBottomLeftLarge(){
		if (PlayerPrefs.GetInt ("RemoveAD") == 0) {
			bannerViewBottomLeftLarge.Show ();
		}
	}
	/* **************************BannerBottomRightLarge Admob************************* */
	public void ShowBannerBottomRightLarge(){
		if (PlayerPrefs.GetInt ("RemoveAD") == 0) {
			bannerViewBottomRightLarge.Show ();
		}
	}

	/* **************************BannerSmart Admob************************* */
	public void ShowBannerSmart(){
		if (PlayerPrefs.GetInt ("RemoveAD") == 0) {
			bannerViewSmart.Show ();
		}
	}



	/* **************************TopLeft Banner Admob Hide************************* */
	public void HideBannerTopLeft(){
		// Hide methods skip the "RemoveAD" check, so hiding always works even after ads are
		// removed.
		bannerViewTopLeft.Hide ();
	}
	/* **************************BanneTopRight Admob Hide************************* */
	public void HideBannerTopRight(){
		bannerViewTopRight.Hide ();
	}
	/* **************************BannerBottomLeft Admob Hide ************************* */
	public void HideBannerBottomLeft(){
		bannerViewBottomLeft.Hide ();
	}
	/* **************************BannerBottomRight Admob Hide ************************* */
	public void HideBannerBottomRight(){
		bannerViewBottomRight.Hide ();
	}

	/* **************************TopLeft Banner Large Admob************************* */
	public void HideBannerTopLeftLarge(){
		bannerViewTopLeftLarge.Hide ();
	}
	/* **************************BanneTopRightLarge Admob************************* */
	public void HideBannerTopRightLarge(){
		bannerViewTopRightLarge.Hide ();
	}
	/* **************************BannerBottomLeftLarge Admob************************* */
	public void HideBannerBottomLeftLarge(){
		bannerViewBottomLeftLarge.Hide ();
	}
	/* **************************BannerBottomRightLarge Admob************************* */
	public void HideBannerBottomRightLarge(){
		bannerViewBottomRightLarge.Hide ();
	}

	/* **************************BannerSmart Admob ************************* */
	public void HideBannerSmart(){
		bannerViewSmart.Hide ();
	}



	//Interstial AD **********************************

	private void RequestInterstitial()
	{
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder()
			.Build();

		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}
	/* **************************Interstitial Admob************************* */
	public void ShowInterstitial(){
		// An interstitial can be shown only once, so a new one is requested after showing and
		// again when none has loaded.
		if (PlayerPrefs.GetInt ("RemoveAD") == 0) {
			if (interstitial.IsLoaded ()) {
				interstitial.Show ();
				RequestInterstitial ();
			} else {
				RequestInterstitial ();
			}
		}
		// Runs on every call, including when ads are removed, so one call can issue more than one
		// load request.
		RequestInterstitial ();
	}

	/// <summary>
	/// After Destroy the same interstitial object is still used by later Show and Request calls.
	/// </summary>
	public void DestroyInterstitial(){
		if (PlayerPrefs.GetInt ("RemoveAD") == 0) {
			interstitial.Destroy ();
		}
	}

	/// <summary>
	/// Prefers the Unity Ads placement when it is ready and falls back to the Admob interstitial;
	/// the Unity path ignores "RemoveAD".
	/// </summary>
	public void GamePlay(){
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		} else {
			ShowInterstitial ();
		}
	}

	public void Exit(){
		// Shows a Unity ad on exit only while ads are enabled and one is ready; otherwise does
		// nothing.
		if (PlayerPrefs.GetInt ("RemoveAD") == 0 && Advertisement.IsReady ()) {
			Advertisement.Show ();
		}
	}

	/// <summary>
	/// With ads enabled the Unity ad is tried first and an Admob interstitial is the fallback; with
	/// ads removed nothing is shown or requested.
	/// </summary>
	public void BackPress(){
		if (PlayerPrefs.GetInt ("RemoveAD") == 0) {
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			}
			else 
			if (interstitial.IsLoaded ()) {
				ShowInterstitial();
			} else {
				RequestInterstitial ();
			}
		}
	}
		/* Show Video AD Rewarded ***********************************Rewarded Video************************* */
	public void ShowRewarded() 
	{ 
		// Unity's "rewardedVideo" placement is tried first; Admob is the fallback, and when
		// neither is loaded a new Admob request is made and nothing is shown this time.
		if (Advertisement.IsReady ("rewardedVideo")) {  
			// RewardedVideoEvent receives the finish, skip or fail result of the Unity ad.
			var options = new ShowOptions { resultCallback = RewardedVideoEvent};  
			Advertisement.Show("rewardedVideo", options);  
		} else {

			if (rewardBasedVideo.IsLoaded ()) { 
				rewardBasedVideo.Show ();
			} else {
				RequestRewardBasedVideo ();
			}
		}
	}  
		//AdMob MEthod ******************************************
	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		Constant_UI.IncreaseCash (rewardCash);
	}  

		// ********************Unity Advertisement ***********************

	void RewardedVideoEvent(ShowResult result) {  
		// A skipped or failed video pays nothing.
		if (result == ShowResult.Finished) {
			Constant_UI.IncreaseCash (rewardCash);
		}
	}  


}
