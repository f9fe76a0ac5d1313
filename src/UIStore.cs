/*
 * Runs the shop panel. Start wires every child button named "BG" to OnClickBuy, which picks a
 * product id from the button parent's name and hands it to SDKMessage. RefreshMoney fills the five
 * price labels from the IAP price map. Update hides the double-gold offer once PlayerSystem
 * reports it owned. Show and OnClickBack play the "buyIn" and "buyOut" animations and track
 * isShow.
 */
using System;
using UnityEngine;

/// <summary>
/// 商店界面
/// 当点击购买时，需要花钱的购买代码就只写在代码里面了（比如双倍金蛋）
/// </summary>
public class UIStore : MonoBehaviour {

    public static UIStore Instance { get; private set; }
    public bool isShow { get; private set; }

    public UILabel label_double;
    public UILabel label_gold1;
    public UILabel label_gold2;
    public UILabel label_dim1;
    public UILabel label_dim2;

    public GameObject go_double;
    public void OnClickBack(GameObject go)
    {
        // isShow turns false as soon as the exit clip starts, not when it ends.
        gameObject.GetComponent<Animation>().enabled = true;
        gameObject.GetComponent<Animation>().Play("buyOut");
        isShow = false;
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    public void Awake()
    {
        // Only the first UIStore becomes Instance, and OnDestroy clears it only for that same
        // object.
        if (Instance == null)
        {
            Instance = this;
        }
    }
    // Use this for initialization
    void Start () {
        UIButton[] buttons = GetComponentsInChildren<UIButton>();
        foreach (UIButton uiButton in buttons)
        {
            if (uiButton.name.Equals("BG"))
            {
                UIEventListener.Get(uiButton.gameObject).onClick += OnClickBuy;
            }
        }

        RefreshMoney();
    }
    public void OnClickBuy(GameObject go)
    {
        if (go.name.Equals("BG"))
        {
            string name = go.transform.parent.gameObject.name;
            // Parent names are matched case-insensitively: a parent named "A" sends
            // "1000_gold_coins", and unknown names do nothing.
            switch (name.ToLower())
            {
                case "doublegold":
                    SDKMessage.GetOrCreateInstance().Buy("double");
                    break;
                case "a":
                    SDKMessage.GetOrCreateInstance().Buy("1000_gold_coins");
                    break;
                case "b":
                    SDKMessage.GetOrCreateInstance().Buy("10000_gold_coins");
                    break;
                case "c":
                    SDKMessage.GetOrCreateInstance().Buy("100_dim_coins");
                    break;
                case "d":
                    SDKMessage.GetOrCreateInstance().Buy("500_dim_coins");
                    break;
                default:
                    break;
            }
        }
    }
    // Update is called once per frame
    void Update () {
        if (go_double)
        {
            // This runs every frame, so the offer updates as soon as isDoubleGold changes. Once
            // the offer is owned, the owned marker shows, the price label hides and its parent's
            // collider stops taking clicks.
            go_double.SetActive(PlayerSystem.Instance.isDoubleGold);
            label_double.transform.parent.GetComponent<BoxCollider2D>().enabled = !PlayerSystem.Instance.isDoubleGold;
            label_double.gameObject.SetActive(! PlayerSystem.Instance.isDoubleGold);
        }
    }


    void AreYouBuy(string text, Action onSure)
    {
        // Show is called before Init, so the dialog opens first and then receives its text and
        // confirm action.
        UIAreSure instance = UIAreSure.GetOrCreateIntance();
        instance.Show();
        instance.Init(text, onSure, false);
    }
    public void DoubleGlod(string needMoney)
    {
        label_double.text = needMoney;
    }
    public void Glod1(string needMoney)
    {
        label_gold1.text = needMoney;
    }
    public void Glod2(string needMoney)
    {
        label_gold2.text = needMoney;
    }
    public void Diamond1(string needMoney)
    {
        label_dim1.text = needMoney;
    }
    public void Diamond2(string needMoney)
    {
        label_dim2.text = needMoney;
    }

    public void RefreshMoney()
    {
        // Each product key is read directly from the map, and the keys match the ids OnClickBuy
        // sends.
        var prices = PlayerSystem.Instance.iap.jiageMap;

        DoubleGlod(prices["double"]);
        Glod1(prices["1000_gold_coins"]);
        Glod2(prices["10000_gold_coins"]);
        Diamond1(prices["100_dim_coins"]);
        Diamond2(prices["500_dim_coins"]);
        Debug.Log("<color=red>刷新价格</color>");
    }

    internal void Show()
    {
        Debug.Log("显示商店界面");
        isShow = true;
        gameObject.GetComponent<Animation>().enabled = true;
        gameObject.GetComponent<Animation>().Play("buyIn");
    }

}
