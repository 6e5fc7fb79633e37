// A plain stand-in for the billing plug-in's events. The stand-in answers unpaid, so the failure,
// purchase and restored-transaction events never fire.
using System;

namespace OnePF
{
	public static class OpenIABEventManager
	{
#pragma warning disable 0067
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<Inventory> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<Purchase> purchaseSucceededEvent;
		public static event Action<int, string> purchaseFailedEvent;
		public static event Action<Purchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;
		public static event Action<string> transactionRestoredEvent;
		public static event Action restoreSucceededEvent;
		public static event Action<string> restoreFailedEvent;
#pragma warning restore 0067

		internal static void RaiseBillingSupported()
		{
			if (billingSupportedEvent != null)
				billingSupportedEvent();
		}

		internal static void RaiseQueryInventorySucceeded(Inventory inventory)
		{
			if (queryInventorySucceededEvent != null)
				queryInventorySucceededEvent(inventory);
		}

		internal static void RaisePurchaseFailed(int errorCode, string error)
		{
			if (purchaseFailedEvent != null)
				purchaseFailedEvent(errorCode, error);
		}

		internal static void RaiseConsumePurchaseSucceeded(Purchase purchase)
		{
			if (consumePurchaseSucceededEvent != null)
				consumePurchaseSucceededEvent(purchase);
		}

		internal static void RaiseRestoreSucceeded()
		{
			if (restoreSucceededEvent != null)
				restoreSucceededEvent();
		}
	}
}
