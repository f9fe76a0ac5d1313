/*
 * Tests for the store and daily systems: in-app purchase buttons, the stamina manager with its
 * timed recovery and buy panel, the daily chest with its 12 and 18 o'clock deadlines, and the gold
 * and dim wallet. Purchases succeed only after BillingStore.MarkPaid marks the product and a few
 * seconds pass; before that, a click grants nothing. Stamina and chest state are seeded in
 * PlayerPrefs by the helpers below, using timestamps from the real clock, and read back after
 * stepping the engine.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests : GameTest
{
    // The daily chest's hour count of today at 0:00.
    static int Today()
    {
        // Every year counts as 365 days and every month as 30, so the value can only be compared
        // with hour counts built the same way, such as the deadlines checked below.
        DateTime n = DateTime.Now;
        return n.Year * 365 * 24 + n.Month * 30 * 24 + n.Day * 24;
    }

    static void SaveTili(int tili, int secondsAgo)
    {
        PlayerPrefs.SetInt("TiliManager_tili", tili);
        // The timestamp uses the round-trip "o" format and is set secondsAgo before now, so the
        // manager sees that much time as already passed.
        PlayerPrefs.SetString("TiliManagerlastSet", DateTime.Now.AddSeconds(-secondsAgo).ToString("o"));
    }

    static MeiriJL AddChest()
    {
        // Wires every UI field the chest uses to fresh objects. The open panel starts hidden, so
        // tests can see when the chest shows it.
        var chest = Add<MeiriJL>();
        chest.UIopenShow = Obj("open").transform;
        chest.UIopenShow.gameObject.SetActive(false);
        chest.missionButton = Obj("mission").transform;
        chest.jbButton = Obj("jb").transform;
        chest.numLabel = Add<UILabel>(Obj("reward", chest.UIopenShow.gameObject));
        chest.numLabel.transform.parent.gameObject.SetActive(false);
        return chest;
    }

    [Fact]
    public void StoreShowsPricesAndDoubleGoldRow()
    {
        Application.LoadLevel("Main_level");
        EngineHost.StepSeconds(5);
        UIStore store = UIStore.Instance;
        // Prices are read after five seconds of loading the scene.
        Assert.Equal("$1.99", store.label_double.text);
        Assert.Equal("$0.99", store.label_gold1.text);
        Assert.Equal("$4.99", store.label_gold2.text);
        Assert.Equal("$0.99", store.label_dim1.text);
        Assert.Equal("$3.99", store.label_dim2.text);
        GameObject buy = Find("UI Root/store/doublegold/BG");
        buy.SendMessage("OnClick");
        EngineHost.Step();
        // Before payment, a click neither turns on double gold nor hides the price label.
        Assert.False(PlayerSystem.Instance.isDoubleGold || store.go_double.activeSelf);
        Assert.True(store.label_double.gameObject.activeSelf);

        BillingStore.MarkPaid("double");
        EngineHost.StepSeconds(5);
        buy.SendMessage("OnClick");
        EngineHost.Step();
        Assert.True(PlayerSystem.Instance.isDoubleGold && store.go_double.activeSelf);
        Assert.False(store.label_double.gameObject.activeSelf);
        // After payment the row also turns off its collider, so it cannot be bought twice.
        Assert.False(Find("UI Root/store/doublegold").GetComponent<BoxCollider2D>().enabled);
    }

    [Theory]
    [InlineData("a", "1000_gold_coins", 3000, 0)]
    [InlineData("b", "10000_gold_coins", 30000, 0)]
    [InlineData("c", "100_dim_coins", 0, 200)]
    [InlineData("d", "500_dim_coins", 0, 1000)]
    public void BuyButtonGrantsOnlyWhenPaid(string row, string id, int gold, int dim)
    {
        Application.LoadLevel("Main_level");
        EngineHost.StepSeconds(5);
        MoneySystem money = PlayerSystem.Instance.moneySys;
        GameObject buy = Find("UI Root/store/" + row + "/BG");
        buy.SendMessage("OnClick");
        // Checking the sum covers both currencies at once: nothing is granted before payment.
        Assert.Equal(0, money.Gold + money.Dim);

        BillingStore.MarkPaid(id);
        EngineHost.StepSeconds(5);
        buy.SendMessage("OnClick");
        // Gold products grant three times the number in their id (1000 → 3000) and dim products
        // twice (100 → 200).
        Assert.Equal(gold, money.Gold);
        Assert.Equal(dim, money.Dim);
    }

    [Fact]
    public void StaminaCountdownTalkAndBuyPanel()
    {
        // Zero stamina was saved 30 s ago and one point takes 100 s, so 70 s remain, shown as 1
        // minute and 10 seconds. The no-stamina talk is visible.
        SaveTili(0, 30);
        Application.LoadLevel("Main_level");
        var talk = Add<ShowNoTiliTalk>();
        talk.target = Obj("talk");
        var egg = Add<UIeggTime>();
        egg.label_fen = Add<UILabel>(egg.gameObject, "fen");
        egg.label_miao = Add<UILabel>(egg.gameObject, "miao");
        EngineHost.StepSeconds(1);
        Assert.True(talk.target.activeSelf);
        Assert.Equal("1", egg.label_fen.text);
        Assert.Equal("10", egg.label_miao.text);

        UIBuyTili buy = UIBuyTili.GetOrCreateIntance();
        buy.Show();
        // Show runs the panel's only TweenScale, the one under it.
        Assert.Same(buy.GetComponentInChildren<TweenScale>(), Assert.Single(buy.ts));
        Assert.True(buy.ts[0].enabled);
        Assert.Equal("$2.99", buy.label_jiage.text);
        // With no gold, the 100-gold option opens the store and gives no stamina; with 150 gold it
        // takes 100, leaving 50.
        buy.Use100();
        Assert.True(UIStore.Instance.isShow);
        Assert.Equal(0, TiliManager.Instance.CurTili);
        PlayerSystem.Instance.moneySys.Gold = 150;
        buy.Use100();
        Assert.Equal(50, PlayerSystem.Instance.moneySys.Gold);
        // After the video, stamina reads 2 and the no-stamina talk hides; reloading the scene
        // keeps 2.
        buy.WatchVideo();
        EngineHost.Step();
        Assert.Equal(2, TiliManager.Instance.CurTili);
        Assert.False(talk.target.activeSelf);

        Application.LoadLevel("Main_level");
        Assert.Equal(2, TiliManager.Instance.CurTili);
        BillingStore.MarkPaid("tili");
        EngineHost.StepSeconds(4);
        // Once the stamina product is paid, buying forever switches on unlimited stamina, which
        // reads as 6.
        UIBuyTili.GetOrCreateIntance().BuyForever();
        Assert.True(TiliManager.Instance.isWuxian);
        Assert.Equal(6, TiliManager.Instance.CurTili);
    }

    [Theory]
    [InlineData(3, 50, 3, 50)]
    [InlineData(2, 250, 4, 100)]
    [InlineData(5, 250, 6, 0)]
    public void StaminaRecoversOnePointPer100SecondsUpTo6(int tili, int secondsAgo, int expected, int remain)
    {
        SaveTili(tili, secondsAgo);
        var tm = Add<TiliManager>();
        // Traces: 50 s give nothing and leave 50 to wait, and 250 s give two points, reaching 4.
        // In the last row, 5 plus two would pass the cap, so stamina stops at 6 with 0 left to
        // wait.
        EngineHost.Step(40);
        Assert.Equal(expected, tm.CurTili);
        // A gain restarts the timer, so 250 s leave a full 100 s to wait, not 50.
        Assert.Equal(remain, tm.recoveryRemainTime);
    }

    [Fact]
    public void UnlimitedStaminaReadsFullAndIsSaved()
    {
        SaveTili(0, 0);
        PlayerPrefs.SetInt("tiliwuxian", 1);
        var tm = Add<TiliManager>();
        EngineHost.Step(20);
        Assert.True(tm.isWuxian);
        // Unlimited stamina reads 6 even though 0 was saved, and destroying the manager writes 6
        // back while keeping the flag.
        Assert.Equal(6, tm.CurTili);
        UnityEngine.Object.Destroy(tm.gameObject);
        EngineHost.Step();
        Assert.Equal(6, PlayerPrefs.GetInt("TiliManager_tili"));
        Assert.True(PlayerPrefs.HasKey("tiliwuxian"));
    }

    [Fact]
    public void DailyChestPopupAdAndTenCrystals()
    {
        int today = Today();
        // The 18 o'clock deadline is set to the current hour, so it is due.
        PlayerPrefs.SetInt("18timeDim", today + DateTime.Now.Hour);
        Application.LoadLevel("Main_level");
        MeiriJL chest = AddChest();
        // The popup stays hidden until level L3 has been finished once.
        chest.ShowWindow();
        Assert.False(chest.UIopenShow.gameObject.activeSelf);
        Data_Util.GetLevelData("L3").FinishCount = 1;
        chest.ShowWindow();
        Assert.True(chest.UIopenShow.gameObject.activeSelf);

        // Claiming through the ad shows 10 and hides the chest buttons. It then moves both
        // deadlines to the next day: 24 + 18 = 42 and 24 + 12 = 36 hours past today's start.
        chest.OnClickMe111();
        Assert.Equal("10", chest.numLabel.text);
        Assert.True(chest.numLabel.transform.parent.gameObject.activeSelf);
        Assert.False(chest.jbButton.gameObject.activeSelf || chest.missionButton.gameObject.activeSelf);
        Assert.Equal(today + 42, PlayerPrefs.GetInt("18timeDim"));
        Assert.Equal(today + 36, PlayerPrefs.GetInt("12timeDim"));
        // The 10 dim arrive only after a short delay, when the popup closes.
        Assert.Equal(0, PlayerSystem.Instance.moneySys.Dim);
        EngineHost.StepSeconds(1.1f);
        Assert.Equal(10, PlayerSystem.Instance.moneySys.Dim);
        Assert.False(chest.UIopenShow.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(1, 1, false)]
    [InlineData(0, 1, true)]
    [InlineData(1, -1, true)]
    public void ChestShowsOnceADeadlineHasPassed(int to12, int to18, bool shown)
    {
        // Deadlines are offsets in hours from now; an offset of 0 or below counts as passed.
        int now = Today() + DateTime.Now.Hour;
        PlayerPrefs.SetInt("12timeDim", now + to12);
        PlayerPrefs.SetInt("18timeDim", now + to18);
        Data_Util.GetLevelData("L3").FinishCount = 1;
        GameObject button = Obj("chest", null, typeof(JBButton));
        MeiriJL chest = AddChest();
        EngineHost.Step();
        chest.SendMessage("ShowBX");
        // The chest button and the mission button show when either deadline has passed.
        chest.ShowWindow();
        Assert.Equal(shown, button.activeSelf);
        Assert.Equal(shown, chest.missionButton.gameObject.activeSelf);
        // The popup follows the 12 o'clock deadline only.
        Assert.Equal(to12 <= 0, chest.UIopenShow.gameObject.activeSelf);
    }

    [Fact]
    public void ChestAdOfflineShowsLocalizedNoticeAndPaysNothing()
    {
        // The notice is chosen by system language, and with no network the ad fails.
        Application.systemLanguage = SystemLanguage.ChineseSimplified;
        Application.internetReachability = NetworkReachability.NotReachable;
        Application.LoadLevel("Main_level");
        EngineHost.Step();
        MeiriJL chest = AddChest();
        chest.UIopenShow.gameObject.SetActive(true);
        int now = Today() + DateTime.Now.Hour;
        PlayerPrefs.SetInt("18timeDim", now);
        PlayerPrefs.SetInt("12timeDim", now);
        chest.OnClickMe111();
        EngineHost.StepSeconds(1.1f);
        // The notice must match the Chinese Simplified text exactly.
        Assert.Equal("抱歉 ,没有网络连接", UITishi.Instance.label.text);
        Assert.False(chest.UIopenShow.gameObject.activeSelf);
        Assert.True(chest.jbButton.gameObject.activeSelf);
        Assert.Equal(0, PlayerSystem.Instance.moneySys.Dim);
        // The failed ad leaves both deadlines due.
        Assert.Equal(now, PlayerPrefs.GetInt("18timeDim"));
        Assert.Equal(now, PlayerPrefs.GetInt("12timeDim"));
    }

    [Fact]
    public void MoneyPaysRewardsAndIsSaved()
    {
        PlayerPrefs.SetInt("gold", 500);
        PlayerPrefs.SetInt("dim", 20);
        PlayerSystem.CreateInstance();
        PlayerSystem p = PlayerSystem.Instance;
        // EnoughMoney takes type 1 as gold and 2 as dim and accepts an exact balance: 500 of 500
        // passes, 21 of 20 fails.
        Assert.True(p.EnoughMoney(1, 500));
        Assert.False(p.EnoughMoney(2, 21));
        int paid = 0;
        // Each of the three payments calls its success callback once.
        p.PayMoney(300, () => paid++, null);
        p.PayMoney(2, 20, () => paid++, null);
        p.PayRMB(6, () => paid++);
        Assert.Equal(3, paid);
        Data_Util.GetReward("gold|100").GetReward();
        Data_Util.GetReward("dim|10").GaveReward();
        // Trace: gold is 500 − 300 + 100 = 300 and dim is 20 − 20 + 10 = 10, so GetReward and
        // GaveReward both credit here.
        Assert.Equal(300, p.moneySys.Gold);
        Assert.Equal(10, p.moneySys.Dim);
        // Destroying the player system saves both balances to PlayerPrefs.
        UnityEngine.Object.Destroy(p.gameObject);
        EngineHost.Step();
        Assert.Equal(300, PlayerPrefs.GetInt("gold"));
        Assert.Equal(10, PlayerPrefs.GetInt("dim"));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void PayMoneyShortRunsFailureAndPaysNothing(int type)
    {
        // Only the other currency could cover the price.
        PlayerPrefs.SetInt("gold", type == 1 ? 99 : 500);
        PlayerPrefs.SetInt("dim", type == 2 ? 99 : 500);
        PlayerSystem.CreateInstance();
        string result = "";
        // The price is 100 against 99 of the chosen currency, so only the failure callback runs.
        PlayerSystem.Instance.PayMoney(type, 100, () => result += "paid", () => result += "failed");
        Assert.Equal("failed", result);
        Assert.Equal(99, PlayerSystem.Instance.moneySys.GetMoney((MoneySystem.MoneyType)type));
        // 3 − type picks the other currency (1 ↔ 2), which keeps its 500.
        Assert.Equal(500, PlayerSystem.Instance.moneySys.GetMoney((MoneySystem.MoneyType)(3 - type)));
    }
}
