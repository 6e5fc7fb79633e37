using UnityEngine;
using System;
using GoogleMobileAds.Api;


/// <summary>
/// Wraps the Google Mobile Ads banner and interstitial, and does nothing for players who own
/// AdFree. The banner is created on the first ShowBanner and afterwards only shown or hidden, with
/// canShowBanner recording whether it should be visible. An interstitial is shown only once it has
/// loaded. After it closes, it is destroyed and a new one is requested while the banner is
/// restored; a failed load destroys it, so the next show call requests again. ShowTimedInterstitial
/// limits showing to once per deltaTime seconds.
/// </summary>
public class AdsAdMob : MonoBehaviour
{
	private BannerView bannerView;
	private InterstitialAd interstitial;
	/// <summary>
	/// These flags keep each handler from being added twice; += on an event would otherwise call a
	/// handler once per registration.
	/// </summary>
	bool bannerHandlesRegistered = false;
	bool interstitialHandlesRegistered = false;
	private float startTime;
	private float deltaTime;
	private float diffTime;
	/// <summary>
	/// Both created flags are set as soon as a request is made, not when loading succeeds. They,
	/// rather than null checks alone, decide whether an ad exists.
	/// </summary>
	private bool bannerCreated;
	private bool interstitialCreated;
	private bool canShowBanner;

	// Use this for initialization
	void Start ()
	{
		startTime = Time.time;
		// Because startTime is set here, the first timed interstitial also waits at least 120
		// seconds from start.
		deltaTime = GameConsts.interstitialShowTime;
	}
	
	// Clear all before game exited
	public void Clear()
	{
		UnRegisterInterstitialHandlers ();
		DestroyBanner();
		DestroyInterstitial();
	}

	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.Build();
	}

	public void ShowBanner() {
		if (GameManager.Instance.gamePrefs.Player.AdFree) {
			return;
		}

		canShowBanner = true;
		// The first call creates and loads the banner; later calls show the existing view.
		if (bannerView == null || !bannerCreated) {
			RequestBanner();
		} else {
			bannerView.Show();
		}
	}
	
	public void HideBanner() {
		// The view is kept, so a later ShowBanner reuses it without a new request.
		canShowBanner = false;
		if (bannerView != null) {
			bannerView.Hide();
		}
	}
	
	public void DestroyBanner() {
		if (bannerView != null) {
			canShowBanner = false;
			bannerView.Hide();
			// Handlers come off before Destroy, and the flags are cleared, so the next ShowBanner
			// builds a fresh view.
			UnRegisterBannerHandles();
			bannerView.Destroy();
			bannerView = null;
			bannerCreated = false;
		}
	}
	
	private void RequestBanner()
	{
		if (GameManager.Instance.gamePrefs.Player.AdFree) {
			return;
		}
		// This is set before loading, so later ShowBanner calls show this view instead of
		// requesting again.
		bannerCreated = true;
		
		// Create a smart banner at the bottom of the screen.
		bannerView = new BannerView("ca-app-pub-0000000000000000/0000000000", AdSize.SmartBanner, AdPosition.Bottom);
		RegisterBannerHandles();
		
		// Load a banner ad.
		bannerView.LoadAd(createAdRequest());
	}
	
	
	private void RegisterBannerHandles()
	{
		if (bannerView != null && !bannerHandlesRegistered) {
			bannerHandlesRegistered = true;
			//Called when an ad request has successfully loaded.
			bannerView.AdLoaded += HandleAdLoaded;
			//Called when an ad request failed to load.
			bannerView.AdFailedToLoad += HandleAdFailedToLoad;
			//Called when an ad is clicked.
			bannerView.AdOpened += HandleAdOpened;
			//Called when the user is about to return to the app after an ad click.
			bannerView.AdClosing += HandleAdClosing;
			//Called when the user returned from the app after an ad click.
			bannerView.AdClosed += HandleAdClosed;
			//Called when the ad click caused the user to leave the application.
			bannerView.AdLeftApplication += HandleAdLeftApplication;
		}
	}

	private void UnRegisterBannerHandles()
	{
		if (bannerView !=null && bannerHandlesRegistered) {
			bannerHandlesRegistered = false;
			//Called when an ad request has successfully loaded.
			bannerView.AdLoaded -= HandleAdLoaded;
			//Called when an ad request failed to load.
			bannerView.AdFailedToLoad -= HandleAdFailedToLoad;
			//Called when an ad is clicked.
			bannerView.AdOpened -= HandleAdOpened;
			//Called when the user is about to return to the app after an ad click.
			bannerView.AdClosing -= HandleAdClosing;
			//Called when the user returned from the app after an ad click.
			bannerView.AdClosed -= HandleAdClosed;
			//Called when the ad click caused the user to leave the application.
			bannerView.AdLeftApplication -= HandleAdLeftApplication;
		}
	}
	#region Banner callback handlers
	
	/// <summary>
	/// The banner handlers are empty; they only give the register and unregister methods something
	/// to attach.
	/// </summary>
	void HandleAdLeftApplication(object sender, EventArgs e)
	{
	}
	
	void HandleAdClosed(object sender, EventArgs e)
	{
	}
	
	void HandleAdClosing(object sender, EventArgs e)
	{
	}
	
	void HandleAdOpened(object sender, EventArgs e)
	{
	}
	
	void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
	{
	}
	
	void HandleAdLoaded(object sender, EventArgs e)
	{
	}
	#endregion
	
	public void RequestInterstitial()
	{
		if (GameManager.Instance.gamePrefs.Player.AdFree) {
			return;
		}

		// Any previous interstitial is destroyed before the field is replaced.
		if (interstitial != null && interstitialCreated) {
			interstitial.Destroy();
		}
		interstitialCreated = true;
		interstitial = new InterstitialAd("ca-app-pub-0000000000000000/1111111111");
		// Handlers are added only while the registration flag is clear. DestroyInterstitial clears
		// it, so an ad requested after a close or failed load gets the handlers.
		RegisterInterstitialHandlers();
		interstitial.LoadAd(createAdRequest());
	}

	public void ShowTimedInterstitial() {
		if (GameManager.Instance.gamePrefs.Player.AdFree) {
			return;
		}

		if (interstitial != null && interstitialCreated) {
			// For example, with startTime 10 and the time now 140, diffTime is 130, which is at
			// least 120, so an ad may show. The timer restarts only if one was actually shown.
			diffTime = Time.time - startTime;
			if (diffTime >= deltaTime) {
				if (ShowInterstitial()) {
					startTime = Time.time;
				}
			}
		}
		else {
			// With no interstitial yet, one is requested now, so a later call can show it.
			RequestInterstitial();
		}
	}
	
	public bool ShowInterstitial()
	{
		if (GameManager.Instance.gamePrefs.Player.AdFree) {
			return false;
		}

		if (interstitial != null && interstitialCreated) {
			// If the ad has not loaded yet, the method returns false without requesting again.
			if (interstitial.IsLoaded()) {
				if (bannerView != null) {
					// The banner is hidden while the interstitial is up. HandleInterstitialClosed
					// shows it again if canShowBanner is still set.
					bannerView.Hide();
				}
				interstitial.Show();
				return true;
			}
		} else {
			RequestInterstitial();
		}
		return false;
	}
	
	public void DestroyInterstitial() {
		// The field is not set to null; interstitialCreated being false is what marks the ad as
		// gone to the other methods.
		if (interstitialCreated) {
			UnRegisterInterstitialHandlers();
			interstitial.Destroy();
			interstitialCreated = false;
		}
	}
	
	private void RegisterInterstitialHandlers()
	{
		if (!interstitialHandlesRegistered && interstitial != null) {
			interstitialHandlesRegistered = true;
			//Called when an ad request has successfully loaded.
			interstitial.AdLoaded += HandleInterstitialLoaded;
			//Called when an ad request failed to load.
			interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
			//Called when an ad is clicked.
			interstitial.AdOpened += HandleInterstitialOpened;
			//Called just before the ad is about to close (or when the user taps the close button).
			interstitial.AdClosing += HandleInterstitialClosing;
			//Called when the ad is closed (or when the user taps the close button).
			interstitial.AdClosed += HandleInterstitialClosed;
			//Called when the ad click caused the user to leave the application.
			interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		}
	}
	
	private void UnRegisterInterstitialHandlers()
	{
		if (interstitialHandlesRegistered && interstitial != null) {
			interstitialHandlesRegistered = false;
			//Called when an ad request has successfully loaded.
			interstitial.AdLoaded -= HandleInterstitialLoaded;
			//Called when an ad request failed to load.
			interstitial.AdFailedToLoad -= HandleInterstitialFailedToLoad;
			//Called when an ad is clicked.
			interstitial.AdOpened -= HandleInterstitialOpened;
			//Called just before the ad is about to close (or when the user taps the close button).
			interstitial.AdClosing -= HandleInterstitialClosing;
			//Called when the ad is closed (or when the user taps the close button).
			interstitial.AdClosed -= HandleInterstitialClosed;
			//Called when the ad click caused the user to leave the application.
			interstitial.AdLeftApplication -= HandleInterstitialLeftApplication;
		}
	}
	
	#region Interstitial callback handlers
	
	void HandleInterstitialLeftApplication(object sender, EventArgs e)
	{
	}
	
	void HandleInterstitialClosed(object sender, EventArgs e)
	{
		// The shown ad is destroyed and the next one is requested at once, so one is loading for
		// the next show.
		DestroyInterstitial();
		RequestInterstitial();
		if (bannerView != null && canShowBanner) {
			bannerView.Show();
		}
	}
	
	void HandleInterstitialClosing(object sender, EventArgs e)
	{
	}
	
	void HandleInterstitialOpened(object sender, EventArgs e)
	{
	}
	
	void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs e)
	{
		// This clears interstitialCreated, so the next show call requests a new ad instead of
		// waiting on the failed one.
		DestroyInterstitial();
	}
	
	void HandleInterstitialLoaded(object sender, EventArgs e)
	{
	}
	#endregion
}
