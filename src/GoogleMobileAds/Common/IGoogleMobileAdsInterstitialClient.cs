using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Interface for the Google Mobile Ads interstitial ad client.
	/// </summary>
	internal interface IGoogleMobileAdsInterstitialClient
	{
		/// <summary>
		/// Creates an interstitial ad.
		/// </summary>
		void CreateInterstitialAd(string adUnitId);

		/// <summary>
		/// Loads a Google Mobile Ads AdRequest.
		/// </summary>
		void LoadAd(AdRequest request);
		
		/// <summary>
		/// Returns true if the interstitial has loaded.
		/// </summary>
		bool IsLoaded();

		/// <summary>
		/// Shows the interstitial ad on the screen.
		/// </summary>
		void ShowInterstitial();

		/// <summary>
		/// Destroys the interstitial ad. This is necessary to release the interstitial unit for 
		/// use with another interstitial instance.
		/// </summary>
		void DestroyInterstitial();
	}
}
