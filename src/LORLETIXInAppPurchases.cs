/*
 * Callback contract that receives the product code when a purchase succeeds or fails.
 */
using UnityEngine;
public interface LORLETIXInAppPurchases
{

	void PurchaseSuccessful(string sku);
	void PurchaseFailed(string sku);
}
