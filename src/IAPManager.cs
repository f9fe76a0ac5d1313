/*
 * Registers six fixed products with BillingStore and fills jiageMap with a fixed price text for
 * each, so Init must run before purchases are made or prices read. A purchase hands BillingStore
 * two callbacks, which log the outcome and then call buySuc or buyFail if one is assigned.
 * Restored products go to SDKMessage instead of buySuc.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// In-app purchases: registers the store's products and forwards purchase results.
/// </summary>
public class IAPManager
{
    /// <summary>
    /// Price text shown for each product id
    /// </summary>
    public Dictionary<string, string> jiageMap = new Dictionary<string, string>();

    /// <summary>
    /// Set by the caller; while null, a finished purchase is only logged.
    /// </summary>
    public Action<PurchaseEventArgs> buySuc;
    public Action<Product, PurchaseFailureReason> buyFail;

    public void Init()
    {
        // double and tili are bought once, while the coin packs are consumables that can be bought
        // again.
        BillingStore.AddProduct(new ProductDefinition("double", ProductType.NonConsumable));
        BillingStore.AddProduct(new ProductDefinition("tili", ProductType.NonConsumable));
        BillingStore.AddProduct(new ProductDefinition("1000_gold_coins", ProductType.Consumable));
        BillingStore.AddProduct(new ProductDefinition("10000_gold_coins", ProductType.Consumable));
        BillingStore.AddProduct(new ProductDefinition("100_dim_coins", ProductType.Consumable));
        BillingStore.AddProduct(new ProductDefinition("500_dim_coins", ProductType.Consumable));

        // Prices are constant text here and are not read from the store.
        jiageMap["double"] = "$1.99";
        jiageMap["tili"] = "$2.99";
        jiageMap["1000_gold_coins"] = "$0.99";
        jiageMap["10000_gold_coins"] = "$4.99";
        jiageMap["100_dim_coins"] = "$0.99";
        jiageMap["500_dim_coins"] = "$3.99";
    }

    public void OnPurchaseClicked(string productId)
    {
        Debug.Log("Purchase clicked: " + productId);
        BillingStore.Purchase(productId, delegate(PurchaseEventArgs e)
        {
            Debug.Log("Purchase succeeded: " + e.purchasedProduct.definition.id);
            if (buySuc != null)
            {
                buySuc(e);
            }
        }, delegate(Product p, PurchaseFailureReason reason)
        {
            Debug.Log("Purchase failed: " + productId + ", reason: " + reason);
            if (buyFail != null)
            {
                buyFail(p, reason);
            }
        });
    }

    public void RestoreTransaction()
    {
        Debug.Log("Restore transactions");
        // The callback runs once for each restored product, reporting success with an empty
        // message.
        BillingStore.RestoreTransactions(delegate(Product p)
        {
            Debug.Log("Restored: " + p.definition.id);
            SDKMessage.GetOrCreateInstance().BuyCallback(p.definition.id, true, string.Empty);
        });
    }
}
