// Plain stand-in for the App Store: it is asked for a product and always answers unpaid.
using System;

public static class AppStore {
	public static event Action<string> purchaseSucceeded;
	public static event Action<string> purchaseFailed;

	public static void purchase(string productId) {
		UnityEngine.Debug.Log("[store] purchase " + productId + ": not paid");
		if (purchaseFailed != null) purchaseFailed(productId);
	}
}
