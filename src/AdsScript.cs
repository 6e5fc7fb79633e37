using UnityEngine;

/// <summary>
/// A single ad front end that survives scene loads. It forwards banner and interstitial calls to
/// the AdsAdMob or AdsIAD component on the same GameObject, chosen by adProvider (0 for AdMob, 1
/// for iAD). A second copy destroys itself in Awake. canShowBanner records the last requested
/// banner state, so OnDisableIAD, triggered by AdsIAD.ShowBanner, can switch to AdMob and restore
/// the banner. Start needs both components present and keeps AdsIAD disabled until provider 1 is
/// used.
/// </summary>
public class AdsScript : MonoBehaviour
{
	private AdsAdMob adMob;
	private AdsIAD iAD;
	public bool canShowBanner;
	public bool useIADInterestial;
	public int adProvider;
	private static AdsScript _instance = null;

	// Keep ad alive even scene changed
	void Awake()
	{
		// A mechanism for preventing multiple AdsScript objects;
		// If another one is created it will destroy itself immediatelly
		if(_instance != null && _instance != this)
		{
			// If there is an instance already that's not me, destroy me.
			Destroy(this.gameObject);
			// Returning stops the duplicate from taking over _instance or being kept across scene
			// loads.
			return;
		}
		_instance = this;
		
		DontDestroyOnLoad(this.gameObject);
	}

	// Use this for initialization
	void Start ()
	{
		canShowBanner = false;
		adMob = GetComponent<AdsAdMob>();
		iAD = GetComponent<AdsIAD>();
		adProvider = 0; 	// Start with AdMob by default
		iAD.enabled = false;
	}

	void OnApplicationQuit() {
		Clear();
	}

	public void Clear()
	{
		adMob.Clear();
		if (iAD.enabled) {
			iAD.Clear();
		}
	}

	public void ShowInterstitial() {
		// Any adProvider other than 0 or 1 does nothing.
		switch(adProvider) {
		case 0: 	// AdMob
			adMob.ShowInterstitial();
			break;
		case 1:		// iAD
			// With useIADInterestial off, provider 1 still shows AdMob interstitials.
			if (useIADInterestial) {
				if (!iAD.enabled)
					iAD.enabled = true;
				iAD.ShowInterstitial();
			}
			else {
				adMob.ShowInterstitial();
			}
			break;
		}
	}

	public void ShowTimedIntrestitial() {
		switch(adProvider) {
		case 0: 	// AdMob
			adMob.ShowTimedInterstitial();
			break;
		case 1:		// iAD
			if (useIADInterestial) {
				if (!iAD.enabled)
					iAD.enabled = true;
				iAD.ShowTimedInterstitial();
			}
			else {
				adMob.ShowTimedInterstitial();
			}
			break;
		}
	}

	public void ShowBanner() {
		canShowBanner = true;
		switch(adProvider) {
		case 0: 	// AdMob
			adMob.ShowBanner();
			break;
		case 1:		// iAD
			if (!iAD.enabled)
				iAD.enabled = true;
			iAD.ShowBanner();
			break;
		}
	}

	public void HideBanner() {
		canShowBanner = false;
		switch(adProvider) {
		case 0: 	// AdMob
			adMob.HideBanner();
			break;
		case 1:		// iAD
			if (!iAD.enabled)
				iAD.enabled = true;
			iAD.HideBanner();
			break;
		}
	}

	void OnDisableIAD() {
		adProvider = 0; 	// AdMob
		iAD.Clear ();
		iAD.enabled = false;
		// The banner is shown again through AdMob only if a banner was last requested.
		if (canShowBanner)
			ShowBanner ();
	}
}
