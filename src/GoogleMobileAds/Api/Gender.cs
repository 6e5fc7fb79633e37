/*
 * Gender values for ad targeting; Unknown is zero, the default value.
 */
namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Gender to provide as targeting information.
	/// </summary>
	public enum Gender
	{
		Unknown = 0,
		Male = 1,
		Female = 2
	}
}
