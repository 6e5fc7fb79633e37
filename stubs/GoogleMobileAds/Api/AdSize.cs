// A plain stand-in for the ads SDK's banner size: only the smart banner the game asks for.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}
}
