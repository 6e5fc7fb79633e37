// A plain stand-in for the billing plug-in's product details: only the price the shop reads.
namespace OnePF
{
	public class SkuDetails
	{
		public string Price { get; private set; }
	}
}
