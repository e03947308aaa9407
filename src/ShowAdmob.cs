/*
 * Wraps Google Mobile Ads for a small bottom banner and an interstitial. One instance survives
 * scene loads, and Start requests and shows the banner unless GamePlayerPrefs.GetInapp returns 1.
 * The interstitial is requested through RequestShowBigBanner or ShowInter, and is shown only by a
 * later ShowInter or ShowBigBanner call once it has loaded. Every ad event handler only prints a
 * log line.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class ShowAdmob : MonoBehaviour 
{
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private static ShowAdmob mInstance = null;
	public static ShowAdmob Instance {	
		get {	
			if (mInstance == null)
			{
				mInstance = FindObjectOfType<ShowAdmob>();
			}
			return mInstance;
		}
	}

	void Awake () {
		// Any later copy destroys its own GameObject, so the first one, kept alive by
		// DontDestroyOnLoad, stays the one Instance returns.
		if (mInstance) {
			Destroy (gameObject);
		} else {
			mInstance = this;
			DontDestroyOnLoad (gameObject);
		}
	}

	// Use this for initialization
	void Start () 
	{
		if (GamePlayerPrefs.GetInapp () != 1) {
			RequestShowSmallBanner ();
			ShowSmallBanner ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	public string adUnitID;
	public string interUnitID;
	public void RequestShowSmallBanner()
	{
		// HideSmallBanner, DestroySmallBanner and ShowSmallBanner all use bannerView, so it must
		// have been created by a call here first.
		this.bannerView = new BannerView(adUnitID, AdSize.SmartBanner, AdPosition.Bottom);
		this.bannerView.AdLoaded += this.HandleAdLoaded;
		this.bannerView.AdFailedToLoad += this.HandleAdFailedToLoad;
		this.bannerView.AdOpened += this.HandleAdOpened;
		this.bannerView.AdClosing += this.HandleAdClosing;
		this.bannerView.AdClosed += this.HandleAdClosed;
		this.bannerView.AdLeftApplication += this.HandleAdLeftApplication;
		AdRequest request = new AdRequest.Builder ().Build ();
		// LoadAd only starts the request; AdLoaded or AdFailedToLoad reports the result later.
		this.bannerView.LoadAd(request);
	}

	public void RequestShowBigBanner()
	{


		//yêu cầu hien banner lon
		if(PlayerPrefs.GetInt("OK_ShowBanner") != 1)
		{
			// Create Big Banner 
			if (this.interstitial != null) {
				// The old ad is destroyed first so it is released before the reassignment below
				// drops its reference.
				this.interstitial.Destroy ();
			}
			this.interstitial = new InterstitialAd(interUnitID);
			this.interstitial.AdLoaded += this.HandleInterstitialLoaded;
			this.interstitial.AdFailedToLoad += this.HandleInterstitialFailedToLoad;
			this.interstitial.AdOpened += this.HandleInterstitialOpened;
			this.interstitial.AdClosing += this.HandleInterstitialClosing;
			this.interstitial.AdClosed += this.HandleInterstitialClosed;
			this.interstitial.AdLeftApplication += this.HandleInterstitialLeftApplication;
			// Loading is asynchronous, so IsLoaded stays false until AdLoaded fires, and a show
			// call made right after this does nothing.
			this.interstitial.LoadAd(this.createAdRequest());
		}
	}

	// Create an ad request.
	private AdRequest createAdRequest ()
	{
		return new AdRequest.Builder().Build();
	}

	/// <summary>
	/// Shows the interstitial once its load has finished; with none yet, requests one for a later call.
	/// </summary>
	public void ShowInter()
	{
		if (this.interstitial == null) {
			RequestShowBigBanner ();
		} else if (this.interstitial.IsLoaded ()) {
			this.interstitial.Show();
		}
	}

	public void HideSmallBanner()
	{
		this.bannerView.Hide ();
	}

	public void DestroySmallBanner()
	{
		this.bannerView.Destroy ();
	}

	public void DestroyBigBanner()
	{
		if (this.interstitial != null) {
			this.interstitial.Destroy ();
		}
	}

	public void ShowSmallBanner()
	{
		// With GetInapp at 1 the banner is left as it is; this method does not hide one already
		// shown.
		if (GamePlayerPrefs.GetInapp () != 1) {
			this.bannerView.Show ();
		}
	}

	/// <summary>
	/// Shows only when ads are not bought off and an interstitial has loaded; otherwise nothing happens
	/// and nothing is queued.
	/// </summary>
	public void ShowBigBanner()
	{
		if (GamePlayerPrefs.GetInapp () != 1) {
			if (this.interstitial != null && this.interstitial.IsLoaded ()) 
			{
				this.interstitial.Show ();
			}
		}
	}


	//small banner
	public void HandleAdLoaded(object sender, System.EventArgs args)
	{
		// The handlers for both ad kinds only log; no game state changes on load, failure or
		// close.
		print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, System.EventArgs args)
	{
		print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, System.EventArgs args)
	{
		print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, System.EventArgs args)
	{
		print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, System.EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}



	//big banner
	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args) {
		print("HandleInterstitialLeftApplication event received");
	}

}
