// Stand-in for Prime31's Google Play billing plugin (GoogleIAB, GoogleIABManager, GooglePurchase,
// GoogleSkuInfo). No Google Play here: billing is supported unless a test has set
// GoogleIAB.testUnsupported; the inventory holds only purchases not yet consumed; a purchase
// answers unpaid unless a test has set GoogleIAB.testPays.
// Test hooks: GoogleIAB.testPays, testUnsupported, AddTestPurchase(productId), ownedPurchases.
using System;
using System.Collections.Generic;
using Prime31;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
	public string orderId;

	public override string ToString()
	{
		return "<GooglePurchase> productId: " + productId + ", orderId: " + orderId;
	}
}

public class GoogleSkuInfo
{
	public string productId;
}

public static class GoogleIAB
{
	// Set by a test to make purchaseProduct pay.
	public static bool testPays;
	// Set by a test to make init answer that billing is not supported.
	public static bool testUnsupported;
	// Purchases paid and not yet consumed (what a restore finds).
	public static readonly List<GooglePurchase> ownedPurchases = new List<GooglePurchase>();
	static int s_OrderCount;

	// Leaves an unconsumed purchase, as if bought before and never consumed (the restore path).
	public static void AddTestPurchase(string productId)
	{
		ownedPurchases.Add(NewPurchase(productId));
	}

	static GooglePurchase NewPurchase(string productId)
	{
		s_OrderCount++;
		return new GooglePurchase { productId = productId, orderId = "stand-in." + s_OrderCount };
	}

	static GooglePurchase Owned(string productId)
	{
		return ownedPurchases.Find(p => p.productId == productId);
	}

	public static void init(string publicKey)
	{
		Debug.Log("GoogleIAB: billing " + (testUnsupported ? "not supported" : "supported"));
		GoogleIABManager.BillingSupported(!testUnsupported);
	}

	public static void queryInventory(string[] skus)
	{
		List<GooglePurchase> purchases = ownedPurchases.FindAll(p => Array.IndexOf(skus, p.productId) >= 0);
		List<GoogleSkuInfo> skuInfos = new List<GoogleSkuInfo>();
		foreach (string sku in skus)
		{
			skuInfos.Add(new GoogleSkuInfo { productId = sku });
		}
		Debug.Log("GoogleIAB: inventory holds " + purchases.Count + " unconsumed purchase(s)");
		GoogleIABManager.InventorySucceeded(purchases, skuInfos);
	}

	// Answers on the next frame: ShopManage sets its waiting state after this call returns.
	public static void purchaseProduct(string sku)
	{
		if (Owned(sku) != null)
		{
			GoogleIABManager.PurchaseAnswered(null, "Unable to buy item (response: 7:Item Already Owned)");
		}
		else if (!testPays)
		{
			GoogleIABManager.PurchaseAnswered(null, "Unable to buy item: unpaid (stand-in billing takes no payment): " + sku);
		}
		else
		{
			GooglePurchase purchase = NewPurchase(sku);
			ownedPurchases.Add(purchase);
			GoogleIABManager.PurchaseAnswered(purchase, null);
		}
	}

	// Answers on the next frame: ShopManage sets its consuming state after this call returns.
	public static void consumeProduct(string sku)
	{
		GooglePurchase purchase = Owned(sku);
		if (purchase != null)
		{
			ownedPurchases.Remove(purchase);
		}
		GoogleIABManager.ConsumeAnswered(purchase, "Item not owned: " + sku);
	}
}

public class GoogleIABManager : AbstractManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
#pragma warning disable CS0067 // the stand-in's inventory never fails
	public static event Action<string> queryInventoryFailedEvent;
#pragma warning restore CS0067
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	static GoogleIABManager s_Instance;
	readonly List<Action> m_NextFrame = new List<Action>();

	internal static void BillingSupported(bool supported)
	{
		if (supported) { if (billingSupportedEvent != null) billingSupportedEvent(); }
		else if (billingNotSupportedEvent != null) billingNotSupportedEvent("Billing service unavailable on device.");
	}

	internal static void InventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus);
	}

	internal static void PurchaseAnswered(GooglePurchase purchase, string error)
	{
		Debug.Log("GoogleIAB: purchase " + (purchase != null ? "paid: " + purchase.productId : "failed: " + error));
		NextFrame(() =>
		{
			if (purchase != null) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase); }
			else if (purchaseFailedEvent != null) purchaseFailedEvent(error);
		});
	}

	internal static void ConsumeAnswered(GooglePurchase purchase, string error)
	{
		Debug.Log("GoogleIAB: consume " + (purchase != null ? "done: " + purchase.productId : "failed: " + error));
		NextFrame(() =>
		{
			if (purchase != null) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase); }
			else if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error);
		});
	}

	// The manager lives on its own object, as the plugin's does, and answers from its Update.
	static void NextFrame(Action answer)
	{
		if (s_Instance == null)
		{
			GameObject obj = new GameObject("GoogleIABManager");
			DontDestroyOnLoad(obj);
			s_Instance = obj.AddComponent<GoogleIABManager>();
		}
		s_Instance.m_NextFrame.Add(answer);
	}

	void Update()
	{
		Action[] answers = m_NextFrame.ToArray();
		m_NextFrame.Clear();
		foreach (Action answer in answers)
		{
			answer();
		}
	}
}
