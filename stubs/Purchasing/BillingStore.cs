// Stand-in for the store behind Unity's in-app purchasing. It never takes money: a purchase
// is paid only when a test has marked that product paid with MarkPaid.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public static class BillingStore
    {
        static List<Product> products = new List<Product>();
        static HashSet<string> paidMarks = new HashSet<string>();
        static HashSet<string> purchased = new HashSet<string>();
        static int transactionCount;

        public static Product AddProduct(ProductDefinition d)
        {
            Product product = GetProduct(d.id);
            if (product == null)
            {
                product = new Product(d);
                product.availableToPurchase = true;
                products.Add(product);
            }
            return product;
        }

        public static Product GetProduct(string id)
        {
            for (int i = 0; i < products.Count; i++)
            {
                if (products[i].definition.id == id)
                {
                    return products[i];
                }
            }
            return null;
        }

        public static void Purchase(string id, Action<PurchaseEventArgs> onPaid, Action<Product, PurchaseFailureReason> onFailed)
        {
            Product product = GetProduct(id);
            if (product == null)
            {
                // An unregistered product, so that callers can still read its id.
                if (onFailed != null)
                {
                    onFailed(new Product(new ProductDefinition(id, ProductType.Consumable)), PurchaseFailureReason.ProductUnavailable);
                }
                return;
            }
            if (!paidMarks.Remove(id))
            {
                if (onFailed != null)
                {
                    onFailed(product, PurchaseFailureReason.PaymentDeclined);
                }
                return;
            }
            transactionCount++;
            product.transactionID = "billing-" + transactionCount;
            product.receipt = "{\"Store\":\"BillingStore\",\"TransactionID\":\"" + product.transactionID + "\",\"ProductId\":\"" + id + "\"}";
            product.hasReceipt = true;
            purchased.Add(id);
            // Calls back at once, inside Purchase; Unity's purchasing reports the result later
            // through its listener.
            if (onPaid != null)
            {
                onPaid(new PurchaseEventArgs(product));
            }
        }

        public static void RestoreTransactions(Action<Product> onRestored)
        {
            for (int i = 0; i < products.Count; i++)
            {
                Product product = products[i];
                if (product.definition.type == ProductType.NonConsumable && purchased.Contains(product.definition.id)
                    && onRestored != null)
                {
                    onRestored(product);
                }
            }
        }

        public static void MarkPaid(string id)
        {
            paidMarks.Add(id);
        }

        public static void Reset()
        {
            products.Clear();
            paidMarks.Clear();
            purchased.Clear();
            transactionCount = 0;
        }
    }
}
