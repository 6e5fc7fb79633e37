/*
 * Lists the banner placements: the top or bottom of the screen.
 */
namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Values to pass to the <see cref="BannerView"/> constructor for positioning the banner on
	/// the screen.
	/// </summary>
	public enum AdPosition
	{
		Top = 0,
		Bottom = 1
	}
}
