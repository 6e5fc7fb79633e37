// A plain stand-in for the billing plug-in's store names.
namespace OnePF
{
	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "google";
	}
}
