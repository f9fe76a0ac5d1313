/*
 * Tests for the player layer: attribute upgrades paid from gold, the debug overlay that switches
 * characters, the character list's scroll position and arrow buttons, per-character hit counts and
 * heal times, and rider name labels. Each test seeds PlayerPrefs first and then creates components
 * through the shared GameTest helpers, so a new PlayerSystem starts from that saved state. Reload
 * uses the same path to show what was written back.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    /// <summary>
    /// Destroy takes effect only when the engine steps, so the old PlayerSystem is gone before the
    /// fresh one is created and reads its values back from PlayerPrefs.
    /// </summary>
    static PlayerSystem Reload(PlayerSystem ps)
    {
        UnityEngine.Object.Destroy(ps.gameObject);
        EngineHost.Step();
        return Add<PlayerSystem>();
    }

    [Fact]
    public void UpgradesPayGoldAndAreSavedAndLoaded()
    {
        PlayerPrefs.SetInt("gold", 10000);
        PlayerSystem ps = Add<PlayerSystem>();

        ps.otherSys.Lvup_hp();
        ps.otherSys.Lvup_range();
        ps.otherSys.Lvup_chongpo();
        // The three charges are the theory's second hp price, second range price and first chongpo
        // price, so hp and range start at level 1 and chongpo at 0. That gives 10000 − 5700 =
        // 4300, which is checked again after the reload along with levels 2, 2 and 1.
        Assert.Equal(10000 - 2000 - 2500 - 1200, ps.moneySys.Gold);

        ps = Reload(ps);
        Assert.Equal(4300, ps.moneySys.Gold);
        Assert.Equal(2, ps.otherSys.getMaxHP());
        Assert.Equal(2f, ps.otherSys.getRange());
        Assert.Equal(1, ps.otherSys.getChongpo());
    }

    [Theory]
    [InlineData("hp", 1000, 2000, 4000, 8000, 15000)]
    [InlineData("range", 1500, 2500, 4000, 6000, 10000)]
    [InlineData("chongpo", 1200, 2500, 4500, 8500, 16000)]
    public void EachLevelHasItsPriceUpToFive(string kind, params int[] prices)
    {
        PlayerPrefs.SetInt("gold", 100000);
        AttributeSystem a = Add<PlayerSystem>().otherSys;
        // Zeroing all three levels makes the first upgrade cost prices[0], whatever the starting
        // levels are.
        a.maxHP_lv = a.range_lv = a.chongpo_lv = 0;
        // Any kind other than hp or range falls through to chongpo. getRange already fits
        // Func<float>, so only the other two getters are wrapped in lambdas.
        Action lvup = kind == "hp" ? a.Lvup_hp : kind == "range" ? a.Lvup_range : a.Lvup_chongpo;
        Func<float> level = kind == "hp" ? () => a.getMaxHP() : kind == "range" ? a.getRange : () => a.getChongpo();
        MoneySystem money = PlayerSystem.Instance.moneySys;

        for (int lv = 0; lv < 5; lv++)
        {
            int before = money.Gold;
            lvup();
            Assert.Equal(prices[lv], before - money.Gold);
            Assert.Equal(lv + 1, level());
        }
        // Level 5 is the top: a sixth call neither raises the level nor spends gold.
        int left = money.Gold;
        lvup();
        Assert.Equal(5, level());
        Assert.Equal(left, money.Gold);

        // Not enough gold: nothing changes.
        a.maxHP_lv = a.range_lv = a.chongpo_lv = 0;
        // One gold short of the first price, for example 999 for hp.
        money.Gold = prices[0] - 1;
        lvup();
        Assert.Equal(0, level());
        Assert.Equal(prices[0] - 1, money.Gold);
    }

    [Fact]
    public void OverlaySelectsOnlyUnlockedCharactersWhoseStatsApply()
    {
        PlayerPrefs.SetInt("unLockCharacterID", 3);
        PlayerSystem ps = Add<PlayerSystem>();
        test overlay = Add<test>();

        // Unlocked IDs reach 3, so a request for 4 is refused and the current character stays 1.
        // The overlay button counts as pressed because its label is put in GUILayout.pressed
        // before the step.
        overlay.wantedcharacterid = "4";
        GUILayout.pressed = "修改角色ID";
        EngineHost.Step();
        Assert.Equal("1", ps.curCharacterID);

        overlay.wantedcharacterid = "3";
        GUILayout.pressed = "修改角色ID";
        EngineHost.Step();
        Assert.Equal("3", ps.curCharacterID);

        // Character 3's stats reach other components: the magnet's collider radius becomes 2.5 and
        // a new FireRock gets 5 hits, the same count the stats theory gives for id 3.
        GetGold magnet = Obj("magnet", null, typeof(CircleCollider2D)).AddComponent<GetGold>();
        FireRock rock = Add<FireRock>();
        EngineHost.Step();
        Assert.Equal(2.5f, magnet.GetComponent<CircleCollider2D>().radius);
        Assert.Equal(5, rock.hitNum);
        Assert.Equal("3", Reload(ps).curCharacterID);
    }

    [Fact]
    public void CharacterListScrollsToTheLastUnlockedAndArrowsHideAtTheEnds()
    {
        PlayerPrefs.SetInt("unLockCharacterID", 4);
        GameObject chars = Obj("character", null, typeof(UIScrollView));
        GameObject riders = Obj("rider", null, typeof(UIScrollView));
        // The rider list is created inactive; only the character list is expected to move.
        riders.SetActive(false);
        MoveCharacterOnEnable mover = null;
        EngineHost.Build(() =>
        {
            mover = Add<MoveCharacterOnEnable>();
            mover.characterPanel = chars.GetComponent<UIScrollView>();
        });
        // With four characters unlocked the list opens half way (0.5). After it is re-enabled with
        // seven unlocked and the tip flag set, it opens at the far end (1).
        Assert.Equal(0.5f, mover.characterPanel.dragAmount.x);
        mover.gameObject.SetActive(false);
        PlayerPrefs.SetInt("unLockCharacterID", 7);
        PlayerPrefs.SetInt("NeedTipClickCharacter", 1);
        mover.gameObject.SetActive(true);
        Assert.Equal(1f, mover.characterPanel.dragAmount.x);

        UpgradeLeftBtn left = Obj("left", null, typeof(UISprite)).AddComponent<UpgradeLeftBtn>();
        UpgradeRightBtn right = Obj("right", null, typeof(UISprite)).AddComponent<UpgradeRightBtn>();
        left.character = right.character = chars;
        left.rider = right.rider = riders;
        EngineHost.Step();
        // At the start of the list the left arrow is hidden (alpha 0) and the right one shown.
        Assert.Equal(0f, left.GetComponent<UISprite>().alpha);
        Assert.Equal(1f, right.GetComponent<UISprite>().alpha);

        for (int i = 0; i < 5; i++)
        {
            right.SendMessage("OnClick");
        }
        EngineHost.Step();
        // Five clicks to the right reach x = −3000, the end of the list, where the arrows swap.
        // One click back left shows the right arrow again.
        Assert.Equal(-3000f, chars.transform.localPosition.x);
        Assert.Equal(1f, left.GetComponent<UISprite>().alpha);
        Assert.Equal(0f, right.GetComponent<UISprite>().alpha);

        left.SendMessage("OnClick");
        EngineHost.Step();
        Assert.Equal(1f, right.GetComponent<UISprite>().alpha);
    }

    [Theory]
    [InlineData("1", 7, -1f)]
    [InlineData("2", 6, 50f)]
    [InlineData("3", 5, 50f)]
    [InlineData("4", 4, 40f)]
    [InlineData("5", 4, 30f)]
    [InlineData("6", 3, 20f)]
    [InlineData("7", 2, 10f)]
    [InlineData(null, 7, -1f)]
    public void CharacterStatsGiveHitsAndHealTime(string id, int hits, float heal)
    {
        // A null id gives the same 7 hits and −1 as character 1. From character 2 to 7, hits fall
        // from 6 to 2 and heal time falls from 50 to 10.
        PlayerSystem ps = Add<PlayerSystem>();
        ps.curCharacter = Data_Util.GetCharacter(id);
        Assert.Equal(hits, ps.GetHitRockNum());
        Assert.Equal(heal, ps.GetSelfHealTime());
    }

    [Fact]
    public void RiderScreenRedrawsEveryCheckBelowIt()
    {
        UIupgrade_rider screen = Add<UIupgrade_rider>();
        screen.characterid = "2";
        // One name label sits directly under the screen and the other inside a group that is
        // deactivated before the first step; both still get the name for character 2.
        UILabel shown = Obj("name", screen.gameObject, typeof(UILabel), typeof(UpcheckName_rider)).GetComponent<UILabel>();
        GameObject group = Obj("group", screen.gameObject);
        UILabel hidden = Obj("name", group, typeof(UILabel), typeof(UpcheckName_rider)).GetComponent<UILabel>();
        group.SetActive(false);

        EngineHost.Step();
        Assert.Equal("Bee", shown.text);
        Assert.Equal("Bee", hidden.text);

        // Clearing both labels and waiting one second shows that the screen writes them again, the
        // inactive group included.
        shown.text = hidden.text = "";
        EngineHost.StepSeconds(1);
        Assert.Equal("Bee", shown.text);
        Assert.Equal("Bee", hidden.text);
    }
}
