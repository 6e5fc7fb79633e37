// A plain stand-in for the ads SDK's interstitial: LoadAd raises AdLoaded and the ad is loaded;
// Show prints a line, raises AdOpened, then AdClosing and AdClosed; Destroy prints a line.
using System;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		// Nothing is clicked and nothing fails to load here, so some of these never fire.
#pragma warning disable 0067
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;
#pragma warning restore 0067

		bool loaded;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			if (AdLoaded != null)
				AdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			UnityEngine.Debug.Log("Interstitial shown");
			loaded = false;
			if (AdOpened != null)
				AdOpened(this, EventArgs.Empty);
			if (AdClosing != null)
				AdClosing(this, EventArgs.Empty);
			if (AdClosed != null)
				AdClosed(this, EventArgs.Empty);
		}

		public void Destroy()
		{
			loaded = false;
			UnityEngine.Debug.Log("Interstitial destroyed");
		}
	}
}
