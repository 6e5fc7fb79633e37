// A plain stand-in for the ads SDK's request: built empty, it asks for nothing in particular.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}
}
