// Stand-in for the Google in-app billing plug-in. The stand-in store's catalogue is a plain text
// file, one "productId price" a line: the BILLING_CATALOGUE setting, else catalogue.txt beside
// this library. Nothing can be paid here: every purchase fails and nothing is owned to consume.
// Answers arrive on a later frame through GoogleIABManager's events, as the plug-in's messages do.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;
}

public static class GoogleIAB
{
	static string Catalogue =>
		Environment.GetEnvironmentVariable("BILLING_CATALOGUE") ?? Path.Combine(AppContext.BaseDirectory, "catalogue.txt");

	public static void queryInventory(string[] skus)
	{
		if (!File.Exists(Catalogue))
		{
			Engine.Later(() => GoogleIABManager.queryInventoryFailed("no catalogue at " + Catalogue));
			return;
		}
		var prices = File.ReadAllLines(Catalogue).Select(l => l.Split(' ', 2)).Where(l => l.Length == 2)
			.ToDictionary(l => l[0], l => l[1]);
		var offered = skus.Where(prices.ContainsKey).Select(id => new GoogleSkuInfo { productId = id, price = prices[id] }).ToList();
		Engine.Later(() => GoogleIABManager.queryInventorySucceeded(new List<GooglePurchase>(), offered));
	}

	public static void purchaseProduct(string sku) => Engine.Later(() => GoogleIABManager.purchaseFailed("not paid: " + sku));

	public static void consumeProduct(string sku) => Engine.Later(() => GoogleIABManager.consumePurchaseFailed("not owned: " + sku));

	public static void consumeProducts(string[] skus)
	{
		foreach (var sku in skus) consumeProduct(sku);
	}
}

// The plug-in's native side calls the static methods that raise each event.
public static class GoogleIABManager
{
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	public static void queryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) => queryInventorySucceededEvent?.Invoke(purchases, skus);
	public static void queryInventoryFailed(string error) => queryInventoryFailedEvent?.Invoke(error);
	public static void purchaseSucceeded(GooglePurchase purchase) => purchaseSucceededEvent?.Invoke(purchase);
	public static void purchaseFailed(string error) => purchaseFailedEvent?.Invoke(error);
	public static void consumePurchaseSucceeded(GooglePurchase purchase) => consumePurchaseSucceededEvent?.Invoke(purchase);
	public static void consumePurchaseFailed(string error) => consumePurchaseFailedEvent?.Invoke(error);
}
