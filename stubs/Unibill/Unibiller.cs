// Stands in for the Unibill billing plugin: the store inventory shipped with the game; no billing service here, so every purchase fails.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

public enum PurchaseType { Consumable, NonConsumable }

public class PurchasableItem
{
	public string Id { get; internal set; }
	public string name { get; internal set; }
	public string description { get; internal set; }
	public string localizedPriceString { get; internal set; }
	public PurchaseType PurchaseType { get; internal set; }
	/// <summary>True for every item of the inventory: the store knows it.</summary>
	public bool AvailableToPurchase { get; internal set; }
}

namespace Unibill
{
	public class PurchaseFailedEvent
	{
		public PurchaseFailedEvent(PurchasableItem item, string reason, string message) { Message = message; }
		public string Message { get; }
	}
}

public static class Unibiller
{
	static Dictionary<string, PurchasableItem> items;
	static readonly Dictionary<string, int> testCounts = new Dictionary<string, int>();

	public static event Action<Unibill.PurchaseFailedEvent> onPurchaseFailed;

	// Read once from Resources/unibillInventory.json beside the program: a JSON array of {id, name, description, price, type}.
	static Dictionary<string, PurchasableItem> Items
	{
		get
		{
			if (items != null) return items;
			var loaded = new Dictionary<string, PurchasableItem>();
			using (var doc = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "unibillInventory.json"))))
				foreach (var e in doc.RootElement.EnumerateArray())
				{
					var item = new PurchasableItem
					{
						Id = e.GetProperty("id").GetString(), name = e.GetProperty("name").GetString(),
						description = e.GetProperty("description").GetString(), localizedPriceString = e.GetProperty("price").GetString(),
						PurchaseType = Enum.Parse<PurchaseType>(e.GetProperty("type").GetString()), AvailableToPurchase = true
					};
					loaded[item.Id] = item;
				}
			return items = loaded;
		}
	}

	/// <summary>The inventory's item with that id, or null when the store does not know it.</summary>
	public static PurchasableItem GetPurchasableItemById(string id)
	{
		PurchasableItem item;
		return id != null && Items.TryGetValue(id, out item) ? item : null;
	}

	/// <summary>How many times the item was bought: 0, since nothing is ever paid for here (only a test's own SetPurchaseCountForTest changes it).</summary>
	public static int GetPurchaseCount(PurchasableItem item) { return item == null ? 0 : GetPurchaseCount(item.Id); }

	public static int GetPurchaseCount(string id)
	{
		int n;
		return id != null && testCounts.TryGetValue(id, out n) ? n : 0;
	}

	/// <summary>TEST ONLY: makes GetPurchaseCount report a count for an id. No game code, start or setting calls it.</summary>
	public static void SetPurchaseCountForTest(string id, int count) { testCounts[id] = count; }

	/// <summary>Host/test only: forgets the counts set by SetPurchaseCountForTest and the onPurchaseFailed handlers.</summary>
	public static void ResetForTest() { testCounts.Clear(); onPurchaseFailed = null; }

	/// <summary>There is no billing service: the purchase fails and onPurchaseFailed is raised.</summary>
	public static void initiatePurchase(PurchasableItem item, string developerPayload = "")
	{
		UnityEngine.Debug.Log("Unibill: purchase of " + (item != null ? item.Id : "null") + " failed: billing unavailable");
		if (onPurchaseFailed != null)
			onPurchaseFailed(new Unibill.PurchaseFailedEvent(item, "BILLING_UNAVAILABLE", "No billing service on this device: " + (item != null ? item.name : "the item") + " was not bought."));
	}
}
