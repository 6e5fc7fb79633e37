// A plain stand-in for the billing plug-in: it answers unpaid. Nothing is bought or restored,
// and no option makes it pay; the options given to init are not kept or read.
namespace OnePF
{
	public static class OpenIAB
	{
		public static void mapSku(string sku, string storeName, string storeSku)
		{
		}

		public static void init(Options options)
		{
			OpenIABEventManager.RaiseBillingSupported();
		}

		public static void unbindService()
		{
		}

		public static void queryInventory(string[] skus)
		{
			OpenIABEventManager.RaiseQueryInventorySucceeded(new Inventory());
		}

		public static void purchaseProduct(string sku, string developerPayload)
		{
			OpenIABEventManager.RaisePurchaseFailed(1, "Not bought: " + sku);
		}

		public static void consumeProduct(Purchase purchase)
		{
			OpenIABEventManager.RaiseConsumePurchaseSucceeded(purchase);
		}

		public static void restoreTransactions()
		{
			OpenIABEventManager.RaiseRestoreSucceeded();
		}
	}
}
