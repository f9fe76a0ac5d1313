/*
 * Rewards are parsed from an id and an integer amount. The currency subclasses add that amount to
 * the diamond or gold balance held by PlayerSystem.Instance.moneySys.
 */
using UnityEngine;

public abstract class Data_Reward {
    public Data_Reward(string[] p) {
        int num = 0;
        id=p[num++];
        // this. is needed because the local counter num shadows the property; int.Parse throws on
        // a non-integer amount.
        this.num = int.Parse(p[num++]);
    }
    public string id
    {
        get;
       private set;
    }
    public int num
    {
        get;
        private set;
    }
   
    public abstract void GaveReward();

    public abstract string GetIcon();
    public abstract void GetReward();
}
/// <summary>
/// 钻石
/// </summary>
public class Data_Reward_Dim : Data_Reward {
    public Data_Reward_Dim(string[] p):base(p) {
    }

    /// <summary>
    /// Adds through the Dim property, while GetReward goes through GetMoney and SetMoney and logs
    /// the balance before and after; either one adds num once per call.
    /// </summary>
    public override void GaveReward() {
        PlayerSystem.Instance.moneySys.Dim +=num;
        Debug.Log("获取了钻石奖励:" + num);
    }
    public override string GetIcon() {
        return "sjs_l";
    }

    public override void GetReward() {
        int last = PlayerSystem.Instance.moneySys.GetMoney(MoneySystem.MoneyType.Dim);
        PlayerSystem.Instance.moneySys.SetMoney(MoneySystem.MoneyType.Dim,last+num);
        int now = PlayerSystem.Instance.moneySys.GetMoney(MoneySystem.MoneyType.Dim);
        Debug.Log(string.Format("dim:{0}=>{1}", last, now));
    }
}
public class Data_Reward_Gold : Data_Reward
{
    public Data_Reward_Gold(string[] p) : base(p)
    {
    }

    public override void GaveReward()
    {
        PlayerSystem.Instance.moneySys.Gold += num;
        Debug.Log("获取了金币奖励:" + num);
    }
    public override string GetIcon()
    {
        return "cions";
    }

    /// <summary>
    /// Example: balance 500 and num 200 call SetMoney with 700; the log shows whatever GetMoney
    /// returns afterwards.
    /// </summary>
    public override void GetReward() {
        int last = PlayerSystem.Instance.moneySys.GetMoney(MoneySystem.MoneyType.Gold);
        PlayerSystem.Instance.moneySys.SetMoney(MoneySystem.MoneyType.Gold,last+ num);
        int now = PlayerSystem.Instance.moneySys.GetMoney(MoneySystem.MoneyType.Gold);
        Debug.Log(string.Format("gold:{0}=>{1}",last,now));
    }
}
