// Stand-in for the Prime31 Google Play in-app billing plug-in. There is no store here: every purchase is
// answered unpaid, unless a test's own call has put the product into owned.
using System;
using System.Collections.Generic;
using System.Linq;

public class GoogleIAB {
	internal static HashSet<string> owned = new HashSet<string>();

	public static void init(string publicKey) { Console.WriteLine("billing: init"); }

	public static void queryInventory(string[] skus) {
		List<GooglePurchase> purchases = skus.Where(owned.Contains).Select(s => new GooglePurchase { productId = s }).ToList();
		GoogleIABManager.queryInventorySucceededEvent?.Invoke(purchases, skus.Select(s => new GoogleSkuInfo { productId = s }).ToList());
	}

	/// <summary>
	/// Answers at once, inside this call; only a product a test has added to owned succeeds, where
	/// the real plug-in waits for the Play Store's reply.
	/// </summary>
	public static void purchaseProduct(string sku, string developerPayload) {
		if (owned.Contains(sku)) GoogleIABManager.purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
		else GoogleIABManager.purchaseFailedEvent?.Invoke("unpaid: " + sku, 1);
	}
}

public class GoogleIABManager {
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string, int> purchaseFailedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
}

public class GooglePurchase {
	public string productId;
	public override string ToString() { return "purchase " + productId; }
}

public class GoogleSkuInfo {
	public string productId;
	public override string ToString() { return "sku " + productId; }
}

namespace Prime31 {
	public class Utils {
		public static void logObject(object obj) {
			Console.WriteLine(obj is System.Collections.IEnumerable list ? string.Join(", ", list.Cast<object>()) : obj);
		}
	}
}
