/*
 * Passes purchase requests to PlayerSystem.Instance.iap and grants the goods when it reports
 * success. Buy installs fresh success and failure callbacks and then starts the purchase. Both
 * callbacks route to BuyCallback, which maps product ids to currency or unlock grants. The
 * instance is created lazily and is not marked DontDestroyOnLoad.
 */
using UnityEngine;
using UnityEngine.Purchasing;
public class SDKMessage : MonoBehaviour {
    static SDKMessage _instance;
    float lastBuyTime;
    public static SDKMessage GetOrCreateInstance()
    {
        if (_instance == null)
        {
            GameObject go = new GameObject("SDKMessage");
            _instance = go.AddComponent<SDKMessage>();
        }
        return _instance;
    }
    /// <summary>
    /// Returns null until GetOrCreateInstance has run.
    /// </summary>
    public static SDKMessage GetInstance()
    {
        return _instance;
    }
    /// <summary>
    /// 对应支付类的OnPurchaseClicked(string productID)
    /// </summary>
    /// <param name="id"></param>
    public void Buy(string id)
    {
        // Requests within 5 seconds of the last accepted one are dropped; lastBuyTime starts at 0,
        // so this also covers the first 5 seconds of Time.time.
        if (Time.time - lastBuyTime < 5f)
        {
            return;
        }
        lastBuyTime = Time.time;
        // The delegates are replaced on every accepted Buy, so only the latest request's handlers
        // are installed.
        PlayerSystem.Instance.iap.buySuc = delegate(PurchaseEventArgs e)
        {
            Debug.LogFormat("availableToPurchase:{0},hasReceipt:{1},receipt:[2],transactionID:{3}", e.purchasedProduct.availableToPurchase, e.purchasedProduct.hasReceipt, e.purchasedProduct.receipt, e.purchasedProduct.transactionID);
            Debug.LogFormat("definition enabled:{0},id:{1},storeSpecificId:{2},type:{3}", e.purchasedProduct.definition.enabled, e.purchasedProduct.definition.id, e.purchasedProduct.definition.storeSpecificId, e.purchasedProduct.definition.type);
          
            BuyCallback(e.purchasedProduct.definition.id, true, string.Empty);
        };
        PlayerSystem.Instance.iap.buyFail = delegate(Product p0, PurchaseFailureReason p1)
        {
            BuyCallback(p0.definition.id, false, p1.ToString());
        };
        PlayerSystem.Instance.iap.OnPurchaseClicked(id);
    }
    /// <summary>
    /// A failure logs its reason and grants nothing; a success with an id matching no case grants
    /// nothing either.
    /// </summary>
    public void BuyCallback(string id, bool success, string error)
    {
        if (!string.IsNullOrEmpty(error))
        {
            Debug.LogError(error);
        }
        if (success)
        {
            switch (id)
            {
                case "double":
                    PlayerSystem.Instance.isDoubleGold = true;
                Debug.Log("双倍GoldFly购买成功");
                    break;
                // Each case adds a fixed amount: this one 3000 gold, the next 30000 gold, then 200
                // and 1000 diamonds.
                case "1000_gold_coins":
                    PlayerSystem.Instance.moneySys.Gold += 3000;
                Debug.Log("购买了GoldFly3000");
                    break;
                case "10000_gold_coins":
                    PlayerSystem.Instance.moneySys.Gold += 30000;
                Debug.Log("购买了GoldFly30000");
                    break;
                case "100_dim_coins":
                    PlayerSystem.Instance.moneySys.Dim += 200;
                Debug.Log("购买了水晶200");
                    break;
                case "500_dim_coins":
                    PlayerSystem.Instance.moneySys.Dim += 1000;
                Debug.Log("购买了水晶1000");
                    break;
                
                case "tili":
                Debug.Log("购买了永久体力");
                TiliManager.SetWuxianTili();
                    break;
            }

        }
    }
}
