// A plain stand-in for the billing plug-in's inventory: it holds no purchase and no price.
namespace OnePF
{
	public class Inventory
	{
		public SkuDetails GetSkuDetails(string sku)
		{
			return null;
		}

		public Purchase GetPurchase(string sku)
		{
			return null;
		}
	}
}
