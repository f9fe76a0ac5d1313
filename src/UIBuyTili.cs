/*
 * Runs the stamina purchase popup. GetOrCreateIntance spawns the "BuyTili" prefab under the UIRoot
 * on demand. Show plays its tweens and prints the "tili" price from the IAP price map. Hide
 * reverses the tweens and destroys the popup, which clears the static reference. Its buttons add
 * stamina through TiliManager, an ad, or an SDK purchase.
 */
using UnityEngine;
using System;

public class UIBuyTili : MonoBehaviour
{
    private static UIBuyTili _instance;
    public UITweener [] ts;
    public UILabel label_jiage;
    private float lastShowTime = 0;
    private static Action ia;

    
    public static UIBuyTili GetInstance() 
    {
        return _instance;
    }
    public static UIBuyTili GetOrCreateIntance()
    {
        if (_instance == null)
        {
            GameObject buyTili = Resources.Load<GameObject>("BuyTili");
            GameObject buyTili_obj = Instantiate(buyTili);
            UIRoot uiRoot = FindObjectOfType<UIRoot>();
            buyTili_obj.transform.parent = uiRoot.transform;
            Transform t = buyTili_obj.transform;
            t.localPosition = Vector3.zero;
            // Scale is set after parenting, so it is relative to the UI root.
            t.localScale = Vector3.one * 1.5f;
            _instance = buyTili_obj.GetComponent<UIBuyTili>();
        }

        return GetInstance();
    }
    // Use this for initialization
    void Start()
    {
        ts = this.GetComponentsInChildren<UITweener>();
    }
    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }
    public void Show()
    {
        // Calls within one second of the last Show are ignored; since lastShowTime starts at 0, a
        // Show during the first second of play time is ignored too.
        if (Time.time - lastShowTime < 1)
        {
            return;
        }
        lastShowTime = Time.time;
        gameObject.SetActive(true);
        for (int i = 0; i < ts.Length; i++)
        {
            ts[i].enabled = true;
            ts[i].PlayForward();
            ts[i].ResetToBeginning();
        }

        //显示价格
        if (label_jiage != null)
        {
            label_jiage.text = PlayerSystem.Instance.iap.jiageMap["tili"];
        }
    }
    public void Hide()
    {
        for (int i = 0; i < ts.Length; i++)
        {
            ts[i].enabled = true;
            ts[i].PlayReverse();
            ts[i].ResetToBeginning();
        }
        // The short delay lets the reverse tweens start before DisActive destroys the object.
        // OnDestroy then nulls _instance, so the next GetOrCreateIntance loads a fresh copy.
        Invoke("DisActive", 0.1f);
    }
    void DisActive()
    {
        Destroy(this.gameObject);
    }
    [ContextMenu("get all ts")]
    void GetAllTs()
    {
        ts = this.GetComponentsInChildren<UITweener>();
    }
    public void WatchVideo()
    {
        Action callback = () =>
        {
            TiliManager.Instance.CurTili++;
        };
        // In the editor, stamina is granted at once instead of showing an ad.
        if (Application.isEditor)
        {
            Debug.Log("<color=red>编辑器下，直接完成添加体力</color>");
            callback();
            return;
        }
        adm.Instance.ShowAd("YOUR_AD_PLACEMENT_ID", callback, null);
    }

    public void Use100()
    {
        if (TiliManager.Instance == null)
        {
            TiliManager.CreateInstance();
        }
        TiliManager.Instance.BuyTili();
    }
    public void BuyForever()
    {
        if (TiliManager.Instance == null)
        {
            TiliManager.CreateInstance();
        }
        SDKMessage.GetOrCreateInstance().Buy("tili");
    }
}
