// Stand-in for the Unibill billing service. Initialise reads the inventory resource
// "unibillInventory.json" (a JSON array of item ids) and reports ready; every purchase answers
// unpaid through onPurchaseFailed. Nothing here completes a purchase.
using System;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Unibill;
using Unibill.Impl;

public class PurchasableItem
{
	public string Id;
}

public static class Unibiller
{
	public static event Action<UnibillState> onBillerReady;
	public static event Action<bool> onTransactionsRestored;
	public static event Action<PurchaseFailedEvent> onPurchaseFailed;
	public static event Action<PurchaseEvent> onPurchaseCompleteEvent;
	public static event Action<PurchasableItem> onPurchaseDeferred;

	public static PurchasableItem[] AllPurchasableItems = new PurchasableItem[0];

	public static void Initialise()
	{
		TextAsset inventory = Resources.Load<TextAsset>("unibillInventory.json");
		AllPurchasableItems = JsonSerializer.Deserialize<string[]>(inventory.text).Select(id => new PurchasableItem { Id = id }).ToArray();
		// Here onBillerReady fires before Initialise returns, and always with SUCCESS; the real
		// biller reports once the platform store answers, and may report an error.
		if (onBillerReady != null)
			onBillerReady(UnibillState.SUCCESS);
	}

	public static void initiatePurchase(string id, string developerPayload = "")
	{
		PurchasableItem item = AllPurchasableItems.First(i => i.Id == id);
		Engine.Log("Store: purchase of " + id + " not paid");
		if (onPurchaseFailed != null)
			onPurchaseFailed(new PurchaseFailedEvent(item));
	}
}

namespace Unibill
{
	public class PurchaseEvent
	{
		public PurchasableItem PurchasedItem { get; private set; }

		public PurchaseEvent(PurchasableItem item) { PurchasedItem = item; }
	}

	public class PurchaseFailedEvent
	{
		public PurchasableItem PurchasedItem { get; private set; }

		public PurchaseFailedEvent(PurchasableItem item) { PurchasedItem = item; }
	}
}

namespace Unibill.Impl
{
	public enum UnibillState { SUCCESS, CRITICAL_ERROR }
}
