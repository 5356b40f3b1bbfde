// Stand-in for Prime31's Google in-app billing plug-in (GoogleIAB, GoogleIABManager,
// GooglePurchase). Billing is not rebuilt: it answers unpaid, so a purchase grants nothing and
// raises no success. Only a test's own call to completePurchaseForTest completes one.
using System;
using UnityEngine;

public class GooglePurchase
{
    public string productId;
}

public static class GoogleIABManager
{
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<GooglePurchase> consumePurchaseSucceededEvent;

    /// <summary>For tests alone: completes a purchase of the product, as a paid store would.</summary>
    public static void completePurchaseForTest(string sku)
    {
        if (purchaseSucceededEvent != null) purchaseSucceededEvent(new GooglePurchase { productId = sku });
    }

    internal static void consumed(string sku)
    {
        if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(new GooglePurchase { productId = sku });
    }
}

public static class GoogleIAB
{
    public static void init(string publicKey) { }

    /// <summary>Unpaid: nothing is granted and no success is raised.</summary>
    public static void purchaseProduct(string sku)
    {
        Debug.Log("billing: " + sku + " not paid");
    }

    public static void consumeProduct(string sku)
    {
        GoogleIABManager.consumed(sku);
    }
}
