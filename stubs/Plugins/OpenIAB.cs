// Stand-in for the OpenIAB in-app billing plug-in (OnePF): every purchase answers unpaid
// (purchaseFailedEvent) unless a test has called OpenIAB.AnswerPaidForTest(true).
using System;
using System.Collections.Generic;

namespace OnePF {

	public class Purchase {
		public string Sku { get; set; }
	}

	public static class OpenIABEventManager {
		public static event Action<Purchase> purchaseSucceededEvent;
		public static event Action<int, string> purchaseFailedEvent;

		internal static void Succeeded(Purchase purchase) {
			if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
		}

		internal static void Failed(int code, string message) {
			if (purchaseFailedEvent != null) purchaseFailedEvent(code, message);
		}
	}

	public static class OpenIAB {
		// The skus asked for, in order.
		public static List<string> purchases = new List<string>();
		static bool answerPaid;

		public static void purchaseProduct(string sku, string developerPayload = "") {
			purchases.Add(sku);
			if (answerPaid) OpenIABEventManager.Succeeded(new Purchase { Sku = sku });
			else OpenIABEventManager.Failed(1, "unpaid");
		}

		// For tests only (no game code calls it): makes purchases answer paid.
		public static void AnswerPaidForTest(bool paid) { answerPaid = paid; }
	}
}
