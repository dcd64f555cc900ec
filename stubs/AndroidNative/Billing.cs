// Android native plugin stand-in: in-app billing. Setup and product retrieval succeed with an empty inventory;
// a purchase answers unpaid (failure) unless a test sets GameBillingManagerExample.TestPurchasesSucceed.
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GoogleProductTemplate
{
    public string SKU, Title, Description;
}

public partial class GooglePurchaseTemplate
{
    public string SKU;
    public string originalJson = "";
}

public partial class BillingResult
{
    public int response;                 // 0 = OK
    public string message;
    public GooglePurchaseTemplate purchase;
    public bool isSuccess => response == 0;

    internal BillingResult(int response, string message, GooglePurchaseTemplate purchase = null)
    { this.response = response; this.message = message; this.purchase = purchase; }
}

public class AndroidInventory
{
    public List<GooglePurchaseTemplate> Purchases = new List<GooglePurchaseTemplate>();
    public bool IsProductPurchased(string sku) => Purchases.Exists(p => p.SKU == sku);
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
    public static event Action<BillingResult> ActionProductPurchased, ActionProductConsumed, ActionBillingSetupFinished, ActionRetrieveProducsFinished;

    public AndroidInventory Inventory = new AndroidInventory();
    readonly List<GoogleProductTemplate> products = new List<GoogleProductTemplate>();

    public AndroidInAppPurchaseManager()
    {
        AndroidNativeState.Resets.Add(() => ActionProductPurchased = ActionProductConsumed = ActionBillingSetupFinished = ActionRetrieveProducsFinished = null);
    }

    public void AddProduct(string sku) => AddProduct(new GoogleProductTemplate { SKU = sku, Title = sku, Description = sku });
    public void AddProduct(GoogleProductTemplate template) => products.Add(template);

    /// <summary>
    /// Setup always reports success one frame later, and the inventory starts empty, without asking
    /// any billing service; the plugin's setup reports the device's own answer and the products
    /// already owned.
    /// </summary>
    public void LoadStore()
    {
        Debug.Log("Billing: LoadStore (" + products.Count + " products)");
        AndroidNativeState.Later(() => ActionBillingSetupFinished?.Invoke(new BillingResult(0, "Setup successful.")));
    }

    public void RetrieveProducDetails()
    {
        Debug.Log("Billing: RetrieveProducDetails");
        AndroidNativeState.Later(() => ActionRetrieveProducsFinished?.Invoke(new BillingResult(0, "Inventory refresh done.")));
    }

    internal void AnswerPurchase(string sku, bool paid)
    {
        var purchase = new GooglePurchaseTemplate { SKU = sku };
        BillingResult result;
        if (paid)
        {
            purchase.originalJson = "{\"productId\":\"" + sku + "\",\"purchaseState\":0}";
            Inventory.Purchases.Add(purchase);
            result = new BillingResult(0, "Purchase successful.", purchase);
        }
        else result = new BillingResult(1, "Purchase not paid (no billing service).", purchase);
        AndroidNativeState.Later(() => ActionProductPurchased?.Invoke(result));
    }
}

public static class GameBillingManagerExample
{
    /// <summary>For tests only: when true, purchases are paid and succeed.</summary>
    public static bool TestPurchasesSucceed;

    /// <summary>
    /// No purchase flow is shown. The answer comes one frame later and is paid only when
    /// TestPurchasesSucceed is on; otherwise it is a failure with response 1.
    /// </summary>
    public static void purchase(string SKU)
    {
        Debug.Log("Billing: purchase " + SKU);
        AndroidInAppPurchaseManager.Instance.AnswerPurchase(SKU, TestPurchasesSucceed);
    }
}
