using UnityEngine;
using OnePF;

/// <summary>
/// Buys through the OpenIAB store (sits on the object "OpenIAB"). A paid "nbl_unlock_all" unlocks
/// the whole game and removes the ads; a failed purchase changes nothing.
/// </summary>
public class InAppBtn : MonoBehaviour
{
	private const string SKU_UNLOCK_ALL = "nbl_unlock_all";

	void OnEnable()
	{
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
	}

	void OnDisable()
	{
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
	}

	public void PurchaseCall(string sku)
	{
		OpenIAB.purchaseProduct(sku);
	}

	void purchaseSucceededEvent(Purchase purchase)
	{
		Debug.Log("purchaseSucceededEvent: " + purchase.Sku);
		if (purchase.Sku == SKU_UNLOCK_ALL)
		{
			PlayerPrefs.SetInt("GamePurchased", 1);
			PlayerPrefs.SetInt("RemoveAds", 1);
			PlayerPrefs.Save();
			AppController.isPurchased = 1;
		}
	}

	void purchaseFailedEvent(int errorCode, string errorMessage)
	{
		Debug.Log("purchaseFailedEvent: " + errorCode + " " + errorMessage);
	}
}
