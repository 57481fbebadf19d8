// Stand-in of Prime31's Google Play billing plugin (namespace Prime31: GoogleIAB, GoogleIABManager,
// GooglePurchase, GoogleSkuInfo). Billing answers unpaid: an inventory query succeeds with no purchases to
// restore, and a purchase fails as cancelled by the user (response -1005). Only a test may make a purchase
// go through, by setting GoogleIAB.TestAnswerPaid; nothing in the game sets it.
using System;
using System.Collections.Generic;

namespace Prime31
{
	public class GooglePurchase
	{
		public enum GooglePurchaseState
		{
			Purchased,
			Canceled,
			Refunded
		}

		public string productId;
		public string orderId;
		public string originalJson;
		public string signature;
		public long purchaseTime;
		public GooglePurchaseState purchaseState;
	}

	public class GoogleSkuInfo
	{
		public string productId;
	}

	/// <summary>
	/// Billing events; the stand-in raises them from the GoogleIAB calls, at once.
	/// </summary>
	public static class GoogleIABManager
	{
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		internal static void RaiseQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
		{
			if (queryInventorySucceededEvent != null)
			{
				queryInventorySucceededEvent(purchases, skus);
			}
		}

		internal static void RaisePurchaseSucceeded(GooglePurchase purchase)
		{
			if (purchaseSucceededEvent != null)
			{
				purchaseSucceededEvent(purchase);
			}
		}

		internal static void RaisePurchaseFailed(string error, int response)
		{
			if (purchaseFailedEvent != null)
			{
				purchaseFailedEvent(error, response);
			}
		}
	}

	public static class GoogleIAB
	{
		/// <summary>Google's response code for a purchase the user cancelled.</summary>
		public const int RESPONSE_USER_CANCELED = -1005;

		/// <summary>
		/// Test hook: when a test sets this true, purchaseProduct succeeds (purchaseSucceededEvent with a
		/// purchased GooglePurchase). False by default: every purchase is cancelled.
		/// </summary>
		public static bool TestAnswerPaid;

		public static void init(string publicKey)
		{
		}

		/// <summary>
		/// Answers with every requested sku and no owned purchases (nothing to restore).
		/// </summary>
		public static void queryInventory(string[] skus)
		{
			List<GoogleSkuInfo> skuInfos = new List<GoogleSkuInfo>();
			if (skus != null)
			{
				foreach (string sku in skus)
				{
					skuInfos.Add(new GoogleSkuInfo { productId = sku });
				}
			}
			GoogleIABManager.RaiseQueryInventorySucceeded(new List<GooglePurchase>(), skuInfos);
		}

		public static void purchaseProduct(string sku)
		{
			if (!TestAnswerPaid)
			{
				GoogleIABManager.RaisePurchaseFailed("User canceled.", RESPONSE_USER_CANCELED);
				return;
			}
			GooglePurchase purchase = new GooglePurchase();
			purchase.productId = sku;
			purchase.orderId = "test-order-" + sku;
			purchase.originalJson = "{\"productId\":\"" + sku + "\",\"orderId\":\"" + purchase.orderId + "\"}";
			purchase.signature = "test-signature";
			purchase.purchaseTime = DateTime.UtcNow.Ticks;
			purchase.purchaseState = GooglePurchase.GooglePurchaseState.Purchased;
			GoogleIABManager.RaisePurchaseSucceeded(purchase);
		}

		public static void consumeProduct(string sku)
		{
		}
	}
}
