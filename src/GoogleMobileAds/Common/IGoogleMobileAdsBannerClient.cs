using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Interface for a Google Mobile Ads banner client.
	/// </summary>
	internal interface IGoogleMobileAdsBannerClient
	{
		/// <summary>
		/// Creates a banner view.
		/// </summary>
		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

		/// <summary>
		/// Loads a Google Mobile Ads AdRequest.
		/// </summary>
		void LoadAd(AdRequest request);

		/// <summary>
		/// Shows the banner view on the screen.
		/// </summary>
		void ShowBannerView();

		/// <summary>
		/// Hides the banner view.
		/// </summary>
		void HideBannerView();

		/// <summary>
		/// Destroys the banner view. This is necessary to reclaim memory and release
		/// the banner unit for use with another banner view.
		/// </summary>
		void DestroyBannerView();
	}
}
