// A plain stand-in for the ads SDK's banner: LoadAd raises AdLoaded and the loaded banner shows
// itself; Show, Hide and Destroy print a line.
using System;

namespace GoogleMobileAds.Api
{
	public class BannerView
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

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		public void LoadAd(AdRequest request)
		{
			UnityEngine.Debug.Log("Banner shown");
			if (AdLoaded != null)
				AdLoaded(this, EventArgs.Empty);
		}

		public void Show()
		{
			UnityEngine.Debug.Log("Banner shown");
		}

		public void Hide()
		{
			UnityEngine.Debug.Log("Banner hidden");
		}

		public void Destroy()
		{
			UnityEngine.Debug.Log("Banner destroyed");
		}
	}
}
