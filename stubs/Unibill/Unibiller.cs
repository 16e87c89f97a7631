// Stand-in for Unibill (billing): the item list comes from items.txt beside it (embedded as "Unibill.items.txt");
// a purchase never completes here, it fails.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public enum UnibillState { SUCCESS }

public class PurchasableItem
{
	public string Id { get; private set; }
	public string localizedPriceString { get; private set; }
	public PurchasableItem(string id, string price) { Id = id; localizedPriceString = price; }
}

public class PurchaseEvent
{
	public PurchasableItem PurchasedItem { get; private set; }
	public PurchaseEvent(PurchasableItem item) { PurchasedItem = item; }
}

public static class Unibiller
{
	public static event Action<UnibillState> onBillerReady;
	public static event Action<bool> onTransactionsRestored;
	public static event Action<PurchasableItem> onPurchaseCancelled;
	public static event Action<PurchasableItem> onPurchaseFailed;
	public static event Action<PurchaseEvent> onPurchaseCompleteEvent;

	public static bool Initialised { get; private set; }
	public static PurchasableItem[] AllPurchasableItems { get; private set; } = new PurchasableItem[0];

	public static void Initialise()
	{
		AllPurchasableItems = LoadItems();
		Initialised = true;
		Debug.Log("Unibiller: " + AllPurchasableItems.Length + " items");
		// Readiness is reported at once with SUCCESS and no store is contacted, while real Unibill
		// raises it only after the platform store answers.
		if (onBillerReady != null) onBillerReady(UnibillState.SUCCESS);
	}

	static PurchasableItem[] LoadItems()
	{
		Stream stream = typeof(Unibiller).Assembly.GetManifestResourceStream("Unibill.items.txt");
		if (stream == null) throw new InvalidOperationException("Unibill: embedded resource Unibill.items.txt is missing");
		List<PurchasableItem> items = new List<PurchasableItem>();
		using (StreamReader reader = new StreamReader(stream))
		{
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				string[] f = line.Split('\t');
				items.Add(new PurchasableItem(f[0].Trim(), f[f.Length - 1].Trim()));
			}
		}
		return items.ToArray();
	}

	public static void initiatePurchase(PurchasableItem item)
	{
		Debug.Log("Unibiller: purchase of " + item.Id + " failed (no billing service)");
		if (onPurchaseFailed != null) onPurchaseFailed(item);
	}
}
