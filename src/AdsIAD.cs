using UnityEngine;


/// <summary>
/// A provider with the same methods as AdsAdMob that does nothing, except that ShowBanner sends
/// OnDisableIAD to its own GameObject.
/// </summary>
public class AdsIAD : MonoBehaviour
{
	// Clear all before game exited
	public void Clear()
	{
	}
	
	public void HideBanner() {
	}
	
	public void ShowBanner() {
		// AdsScript on the same object receives this and falls back to AdMob.
		SendMessage("OnDisableIAD", SendMessageOptions.DontRequireReceiver);
	}
	
	public bool ShowInterstitial()
	{
		return false;
	}

	public void ShowTimedInterstitial() {
	}
}
