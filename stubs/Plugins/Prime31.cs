// Stand-in for Prime31's Google Play In-App Billing plug-in, written from what InApp_NoAds calls:
// GoogleIAB.init/queryInventory/purchaseProduct/consumeProduct/consumeProducts, the nine events of
// GoogleIABManager (with the handler signatures InApp_NoAds uses), GooglePurchase, GoogleSkuInfo and
// Prime31.Utils.logObject. The events are raised at once, inside the call.
// Billing answers UNPAID: a purchase raises purchaseFailedEvent, never purchaseSucceededEvent, and the
// inventory query fails (no prices). Only a test's own call to GoogleIAB.SetPaidForTest(productId) makes
// the next purchase of that product succeed.
using System;
using System.Collections.Generic;

namespace Prime31 {
	public class GooglePurchase {
		public string productId;

		public override string ToString() {
			return "<GooglePurchase> productId: " + productId;
		}
	}

	public class GoogleSkuInfo {
		public string productId;
		public string price;
		public string description;
		public string priceCurrencyCode;
		public long priceAmountMicros;
	}

	public class GoogleIABManager {
#pragma warning disable CS0067 // some of these events the stand-in never raises
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;
#pragma warning restore CS0067

		internal static void QueryInventoryFailed(string error) {
			if (queryInventoryFailedEvent != null) queryInventoryFailedEvent(error);
		}

		internal static void PurchaseSucceeded(GooglePurchase purchase) {
			if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
		}

		internal static void PurchaseFailed(string error, int response) {
			if (purchaseFailedEvent != null) purchaseFailedEvent(error, response);
		}

		internal static void ConsumePurchaseSucceeded(GooglePurchase purchase) {
			if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase);
		}
	}

	public class GoogleIAB {
		static readonly List<string> paid = new List<string>();
		static readonly List<string> owned = new List<string>();

		/// For tests only: the next purchaseProduct(productId) succeeds. Nothing in the game calls it.
		public static void SetPaidForTest(string productId) {
			if (!paid.Contains(productId)) paid.Add(productId);
		}

		/// No event: the game only logs billingSupportedEvent.
		public static void init(string publicKey) {
		}

		public static void queryInventory(string[] skus) {
			GoogleIABManager.QueryInventoryFailed("Billing is not available (stand-in)");
		}

		/// Response 1 is Google Play's USER_CANCELED: the purchase was not paid.
		public static void purchaseProduct(string sku) {
			if (paid.Remove(sku)) {
				if (!owned.Contains(sku)) owned.Add(sku);
				GoogleIABManager.PurchaseSucceeded(new GooglePurchase { productId = sku });
			} else {
				GoogleIABManager.PurchaseFailed("Purchase not paid: " + sku, 1);
			}
		}

		/// A product that a (test-paid) purchase bought is consumed; for any other, nothing happens.
		public static void consumeProduct(string sku) {
			if (owned.Remove(sku)) GoogleIABManager.ConsumePurchaseSucceeded(new GooglePurchase { productId = sku });
		}

		public static void consumeProducts(string[] skus) {
			foreach (string sku in skus) consumeProduct(sku);
		}
	}

	public class Utils {
		public static void logObject(object obj) {
			UnityEngine.Debug.Log(obj);
		}
	}
}
