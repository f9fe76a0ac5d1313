/*
 * Tests endless-mode missions and the gacha tables. Missions are stored in PlayerPrefs under the
 * RandomMissionManager key prefix, one id and one save-data entry per slot, plus difficulty prefs;
 * tests seed those prefs, run or finish an endless run, and check pay-outs, replacements and the
 * stored prefs. Mission progress is read from the Data_RecordLevel run record, with saved progress
 * added only for cumulative missions. The last facts check the gacha draw pools and the per-id
 * quality table of ChoujiangTools.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MissionTests : GameTest
{
    const string Key = "RandomMissionManager";

    static void LoadEndless()
    {
        // The endless scene is built the same way as L1, so it has the win trigger and the player.
        EngineHost.RegisterScene("endless", Program.BuildL1);
        Application.LoadLevel("endless");
        EngineHost.Step();
    }

    static void Win()
    {
        // Winning is simulated by entering the level's WinTrigger with the player's collider.
        Find("WinTrigger").SendMessage("OnTriggerEnter2D", Find("Me").GetComponent<Collider2D>());
    }

    [Fact]
    public void FinishedMissionsPayAtTheEndOfAnEndlessRunAndAreReplaced()
    {
        // Slots hold 1000, 1002 with 4 saved, and 1003; the difficulty prefs allow only 1001 as
        // the next easy mission.
        PlayerPrefs.SetString(Key + "endless_id0", "1000");
        PlayerPrefs.SetString(Key + "endless_id1", "1002");
        PlayerPrefs.SetInt(Key + "endless_savedata1", 4);
        PlayerPrefs.SetString(Key + "endless_id2", "1003");
        PlayerPrefs.SetString("CODiffcylt", "1");
        PlayerPrefs.SetString("DDDiffcyIDlist", "1001");
        LoadEndless();
        Input.SetMouseButton(true);
        // The start press begins the run so that the win counts as the end of an endless run.
        Find("StartPauseColl").SendMessage("OnPress", true);
        EngineHost.Step();

        Data_RecordLevel record = Data_RecordLevel.Instance;
        record.curGetGoldNum = 100;
        record.curGetNitNum = 1;
        record.curGetSpriteNum = 2;
        Win();

        // 100 gold picked up, 100 and 150 for missions 1000 and 1002.
        Assert.Equal(350, PlayerSystem.Instance.moneySys.Gold);
        Data_QuestMission[] missions = RandomMissionManager.Instance.endlessMissionDatas;
        // Finished slots 0 and 1 are replaced and marked new: slot 0 with 1001, slot 1 with a
        // difficulty 2 mission; slot 2 keeps 1003 and stores the run's 2 as saved progress.
        Assert.Equal("1001", missions[0].id);
        Assert.Equal("2", missions[1].difficultStr);
        Assert.True(missions[0].isNewMission && missions[1].isNewMission);
        Assert.Equal("1003", missions[2].id);
        Assert.Equal(missions[1].id, PlayerPrefs.GetString(Key + "endless_id1"));
        Assert.Equal(2, PlayerPrefs.GetInt(Key + "endless_savedata2"));
    }

    [Fact]
    public void MissionsAreDrawnByDifficultyAndReloaded()
    {
        RandomMissionManager.CreateInstance();
        Data_QuestMission[] first = RandomMissionManager.Instance.endlessMissionDatas;
        string[] ids = first.Select(m => m.id).ToArray();
        // A fresh manager draws three different difficulty 1 missions, at least one of them
        // cumulative.
        Assert.All(first, m => Assert.Equal("1", m.difficultStr));
        Assert.Equal(3, ids.Distinct().Count());
        Assert.Contains(first, m => m.cumulativeStr == "1");
        foreach (Data_QuestMission m in first)
        {
            m.SetSaveData(7);
        }
        RandomMissionManager.Instance.Save();
        UnityEngine.Object.Destroy(RandomMissionManager.Instance.gameObject);
        EngineHost.Step();

        RandomMissionManager.CreateInstance();
        Data_QuestMission[] again = RandomMissionManager.Instance.endlessMissionDatas;
        // After saving and reloading, the same ids come back, and only cumulative missions keep
        // their saved 7.
        Assert.Equal(ids, again.Select(m => m.id));
        Assert.All(again, m => Assert.Equal(m.cumulativeStr == "1" ? (object)7 : null, m.GetSaveData()));

        // Finishing all three uses up the easy list, then draws from difficulty 2.
        LoadEndless();
        Data_RecordLevel.Instance.runMeter = 200;
        Data_RecordLevel.Instance.curGetGoldNum = 100;
        Win();
        // Three of the four easy missions were drawn, so the one left over must fill slot 0; the
        // other two slots then draw distinct difficulty 2 missions.
        string lastEasy = new[] { "1000", "1001", "1002", "1003" }.Except(ids).Single();
        Assert.Equal(lastEasy, again[0].id);
        Assert.Equal("2", again[1].difficultStr);
        Assert.Equal("2", again[2].difficultStr);
        Assert.NotEqual(again[1].id, again[2].id);
        Assert.Equal("2", RandomMissionManager.Instance.GetDifficultLevel());
    }

    [Theory]
    [InlineData("1000", "curGetGoldNum")]
    [InlineData("1004", "curGetGoldNum")]
    [InlineData("1001", "runMeter")]
    [InlineData("1021", "runMeter")]
    [InlineData("1011", "curGetNitNum")]
    [InlineData("1002", "curGetNitNum")]
    [InlineData("1003", "curGetSpriteNum")]
    [InlineData("1006", "curGetBugNum")]
    [InlineData("1009", "curGetZhiliaoNum")]
    [InlineData("1007", "curGetStoneNum")]
    [InlineData("1010", "curGetBeeNum")]
    public void MissionProgressComesFromTheRunRecord(string id, string field)
    {
        Application.LoadLevel("L1");
        Data_QuestMission m = Data_Util.GetEndlessMission(id);
        int num = int.Parse(m.paramStr);
        bool cumulative = m.cumulativeStr == "1";
        var f = typeof(Data_RecordLevel).GetField(field);
        // Writes the named record field by reflection, converting the int to the field's own type.
        Action<int> set = v => f.SetValue(Data_RecordLevel.Instance, Convert.ChangeType(v, f.FieldType));

        // Saved progress counts only for cumulative missions.
        m.SetSaveData(num - 3);
        set(cumulative ? 2 : num - 1);
        Assert.False(m.CanFinish());
        set(cumulative ? 3 : num);
        Assert.True(m.CanFinish());
        Assert.Equal(cumulative ? (object)num : null, m.GetSaveData());

        // A new mission ignores this run.
        m.isNewMission = true;
        // A mission marked new cannot finish from the current run.
        Assert.False(m.CanFinish());
    }

    [Theory]
    [InlineData("1005", "1", "2")]
    [InlineData("1001", "1", "2")]
    [InlineData("1002,1003", "1", "2")]
    [InlineData("", "6", "1")]
    public void AdRefreshGivesAMissionOutsideTheCurrentThree(string list, string level, string difficulty)
    {
        RandomMissionManager.CreateInstance();
        RandomMissionManager missions = RandomMissionManager.Instance;
        string[] current = { "1001", "1002", "1003" };
        for (int i = 0; i < 3; i++)
        {
            PlayerPrefs.SetString(Key + "endless_id" + i, current[i]);
        }
        PlayerPrefs.SetString("DDDiffcyIDlist", list);
        PlayerPrefs.SetString("CODiffcylt", level);
        missions.CheckMissions();

        // ResetMission is private, so it is called by reflection with true and slot 0, as the ad
        // refresh does.
        typeof(RandomMissionManager).GetMethod("ResetMission", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(missions, new object[] { true, 0 });
        Data_QuestMission m = missions.endlessMissionDatas[0];
        // The new mission must differ from all three current ones, match the expected difficulty
        // and be written to the slot 0 pref; with "1005" as the only listed id it must be exactly
        // 1005.
        Assert.DoesNotContain(m.id, current);
        Assert.Equal(difficulty, m.difficultStr);
        Assert.Equal(m.id, PlayerPrefs.GetString(Key + "endless_id0"));
        if (list == "1005")
        {
            Assert.Equal("1005", m.id);
        }
    }

    [Theory]
    [InlineData(80f, 80f)]
    [InlineData(70f, 120f, 30f, 50f)]
    [InlineData(60f, 90f, 60f, 70f)]
    [InlineData(80f, 100f, 10f, 90f)]
    public void NoHarmIsTheLongestStretchBetweenHits(float longest, float run, params float[] hits)
    {
        Application.LoadLevel("L1");
        Me me = Find("Me").GetComponent<Me>();
        Data_RecordLevel record = Data_RecordLevel.Instance;
        foreach (float at in hits)
        {
            record.runMeter = at;
            me.AddHP(-1, 0);
        }
        record.runMeter = run;
        var noHarm = (Data_QuestMission_NoHarm)Data_Util.GetEndlessMission("1005");
        Assert.Equal(longest, noHarm.GetMaxNoHarmRunmeter());
        Assert.False(noHarm.CanFinish());
        // With no hits LastOrDefault gives 0, so the run becomes 100; a harm-free gap of 100
        // finishes the mission.
        record.runMeter = hits.LastOrDefault() + 100;
        Assert.True(noHarm.CanFinish());
    }

    [Fact]
    public void NiudanTutorialShowsOnceL1IsFinished()
    {
        NiudanTeach before = Add<NiudanTeach>();
        EngineHost.Step();
        // Before L1 is finished the tutorial hides itself and stores no shown flag.
        Assert.False(before.gameObject.activeSelf);
        Assert.False(PlayerPrefs.HasKey("KEY_TeachNiudanSprite"));

        StartL1();
        Win();
        Application.LoadLevel("Main_level");
        NiudanTeach after = Add<NiudanTeach>();
        EngineHost.Step();
        Assert.True(after.gameObject.activeSelf);
        // After L1 is won it shows and records the key as 1; Niudans returns the same list on
        // every access, with 12 entries.
        Assert.Equal(1, PlayerPrefs.GetInt("KEY_TeachNiudanSprite"));
        Assert.Same(ChoujiangTools.Niudans, ChoujiangTools.Niudans);
        Assert.Equal(12, ChoujiangTools.Niudans.Count);
    }

    [Theory]
    [InlineData(1, new[] { 2007, 2008, 2009, 2010, 2011 })]
    [InlineData(0, new[] { 2001, 2002, 2003, 2004, 2005, 2006, 2012 })]
    [InlineData(2, new[] { 100000 })]
    public void GachaDrawsStayWithinTheirQuality(int gaoji, int[] ids)
    {
        var drawn = new SortedSet<int>();
        // 200 draws per quality are checked against the full pool: the sorted set must equal ids
        // exactly, so every id appears and none outside it.
        for (int i = 0; i < 200; i++)
        {
            drawn.Add(ChoujiangTools.GetRandomId(gaoji));
        }
        Assert.Equal(ids, drawn);
    }

    [Fact]
    public void QualityOfEachIdAndHowManyShareOne()
    {
        int[] pinzhis = Enumerable.Range(2001, 12).Select(ChoujiangTools.GetPinzhi).ToArray();
        // Ids 2001 to 2012 map to these qualities in order; PinzhiNum counts matches, so quality 2
        // appears three times (2003, 2004, 2012), 5 twice and 6 never.
        Assert.Equal(new[] { 1, 1, 2, 2, 3, 3, 3, 4, 4, 5, 5, 2 }, pinzhis);
        Assert.Equal(3, ChoujiangTools.PinzhiNum(2, pinzhis));
        Assert.Equal(2, ChoujiangTools.PinzhiNum(5, pinzhis));
        Assert.Equal(0, ChoujiangTools.PinzhiNum(6, pinzhis));
    }
}
