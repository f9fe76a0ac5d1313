/*
 * Tests the main-menu flow on the Main_level scene: first-start cleanup, language and menu choice,
 * the settings panel with sound and purchase restore, the level list, and the panel buttons. Facts
 * load scenes or build UI objects by hand, click through SendMessage("OnClick") or direct calls,
 * and check active flags, animation speeds, PlayerPrefs and globals. Several steps depend on prefs
 * or globals set just before a load, because the menu reads them at start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void FirstStartWipesPrefsOnceHidesBubaoAndAppliesSound()
    {
        // These prefs count as left over from an earlier install; audioOffOn = 1 means sound off,
        // so the listener volume must drop to 0.
        PlayerPrefs.SetInt("gold", 500);
        PlayerPrefs.SetInt("audioOffOn", 1);
        Add<VersionCleanup>();
        GameObject bubao = Obj("bubao", null, typeof(Diyicibubao));
        Add<AudioCotrol>();
        // A DontDestroy object is created so the later scene load can show that it survives.
        Obj("kept", null, typeof(DontDestroy));
        EngineHost.Step();
        Assert.False(PlayerPrefs.HasKey("gold"));
        Assert.False(bubao.activeSelf);
        Assert.Equal(0f, AudioListener.volume);

        // The next start of the same version keeps prefs and the object.
        PlayerPrefs.SetInt("gold", 500);
        // Reloading without clearing the version marker must leave the prefs and the bubao object
        // alone.
        Application.LoadLevel("Main_level");
        Add<VersionCleanup>();
        bubao = Obj("bubao", null, typeof(Diyicibubao));
        EngineHost.Step();
        Assert.Equal(500, PlayerPrefs.GetInt("gold"));
        Assert.True(bubao.activeSelf);
        Assert.NotNull(Find("kept"));
    }

    [Fact]
    public void MainMenuPicksLanguageAndShowsOneMenu()
    {
        // A Traditional Chinese system language must select the "Ch2" localization on first start,
        // when no language has been chosen yet.
        Application.systemLanguage = SystemLanguage.ChineseTraditional;
        Application.LoadLevel("Main_level");
        EngineHost.Step();
        MainLevelManager m = MainLevelManager.Instance;
        Assert.Equal("Ch2", Localization.language);
        // On first start the root UI and music object stay inactive and only the play menu is
        // shown.
        Assert.False(m.uiroot.activeSelf || m.musicplay.activeSelf);
        Assert.True(m.playMenu.activeSelf);
        Assert.False(m.levelMenu.activeSelf || m.upgradeMenu.activeSelf);
        m.hideEff();
        Assert.False(m.Effcam.gameObject.activeSelf);
        m.showEff();
        Assert.True(m.Effcam.gameObject.activeSelf);

        // Once a language choice is stored, the language set in code is kept; with the story flag
        // and a last battle level set, the level menu opens instead.
        PlayerPrefs.SetInt("isSetlanguage", 1);
        PlayerPrefs.SetInt("storyon", 1);
        Localization.language = "English";
        Global.lastBattleLevelName = "L2";
        Application.LoadLevel("Main_level");
        EngineHost.Step();
        m = MainLevelManager.Instance;
        Assert.Equal("English", Localization.language);
        Assert.True(m.uiroot.activeSelf && m.musicplay.activeSelf);
        Assert.True(m.levelMenu.activeSelf);
        Assert.False(m.playMenu.activeSelf || m.upgradeMenu.activeSelf);
    }

    [Fact]
    public void SettingsToggleSoundRestoreAndGoBack()
    {
        Application.LoadLevel("Main_level");
        EngineHost.Step();
        Animation menu = MainLevelManager.Instance.playMenu.GetComponent<Animation>();
        Find("UI Root/playMenu/setup").SendMessage("OnClick");
        // Opening settings plays the main-menu move-in animation in reverse at speed -1; the
        // settings clone appears after a second.
        Assert.Equal(-1f, menu["mainmenumoveIn"].speed);
        EngineHost.StepSeconds(1);
        GameObject setUp = Find("UI Root/SetUp(Clone)");
        Find("UI Root/SetUp(Clone)/soundbutton").SendMessage("OnClick");
        Assert.Equal(0f, AudioListener.volume);
        // The sound button mutes the listener, stores 1 for audioOffOn and shows the sound-off
        // icon.
        Assert.Equal(1, PlayerPrefs.GetInt("audioOffOn"));
        Assert.True(Find("UI Root/SetUp(Clone)/soundOff").activeSelf);

        setUp.GetComponent<UISetUp>().Btn_Restore();
        // Restore with nothing bought leaves double gold and unlimited stamina off.
        Assert.False(PlayerSystem.Instance.isDoubleGold || TiliManager.Instance.isWuxian);

        Find("UI Root/SetUp(Clone)/backbutton").SendMessage("OnClick");
        // Back plays UpgradeOut on the panel, replays the menu animation forward, and the panel is
        // destroyed on the next step.
        Assert.Equal("UpgradeOut", setUp.GetComponent<Animation>().lastPlayed);
        Assert.Equal(1f, menu["mainmenumoveIn"].speed);
        Assert.Equal("mainmenumoveIn", menu.lastPlayed);
        EngineHost.Step();
        Assert.Null(Find("UI Root/SetUp(Clone)"));

        // Purchases made before a reinstall come back through the store's restore.
        UnityEngine.Purchasing.BillingStore.MarkPaid("double");
        UnityEngine.Purchasing.BillingStore.MarkPaid("tili");
        EngineHost.StepSeconds(4);
        SDKMessage.GetOrCreateInstance().Buy("double");
        EngineHost.StepSeconds(5);
        SDKMessage.GetOrCreateInstance().Buy("tili");
        EngineHost.Reset();
        EngineHost.RegisterScene("Main_level", Program.BuildMainLevel);
        Application.LoadLevel("Main_level");
        EngineHost.Step();
        Find("UI Root/playMenu/setup").SendMessage("OnClick");
        EngineHost.StepSeconds(1);
        Find("UI Root/SetUp(Clone)").GetComponent<UISetUp>().Btn_Restore();
        // After restore on the fresh start both purchases are active again.
        Assert.True(PlayerSystem.Instance.isDoubleGold && TiliManager.Instance.isWuxian);
    }

    [Fact]
    public void LevelMenuMovesListAndSwitchesPanels()
    {
        Data_Util.GetLevelData("L1").FinishCount = 1;
        Data_Util.GetLevelData("L2").FinishCount = 1;
        PlayerPrefs.SetInt("NeedTipClickCharacter", 1);
        Global.needShowLevelModel = true;
        Application.LoadLevel("Main_level");
        MainLevelManager m = MainLevelManager.Instance;
        // With L1 and L2 finished the list scrolls to 630.
        m.JumpToMaxLevel2();
        Assert.Equal(630f, m.levelsroot.transform.localPosition.y);
        Global.lastBattleLevelName = "L5";
        // Moving to the last battle level L5 scrolls to 1230, shifts the clipping panel to -1200,
        // and clears lastBattleLevelName so the move happens once.
        m.MoveLevelsMenu2();
        Assert.Equal(1230f, m.levelsroot.transform.localPosition.y);
        Assert.Equal(-1200f, NGUITools.FindInParents<UIPanel>(m.levelsroot).clipOffset.y);
        Assert.Equal("", Global.lastBattleLevelName);

        GameObject root = Find("UI Root");
        GameObject menu = Obj("MainMenu", root, typeof(Animation), typeof(UI_Link));
        Obj("gameCenter", menu);
        UILabel tip = Add<UILabel>(menu, "endless_unlockTip");
        bool upgrade = false;
        UIEventListener.Get(Obj("upgrade", Obj("home", menu))).onClick += go => upgrade = true;
        // OpenMenuAni is added after the hierarchy exists, since it looks up named children such
        // as "gameCenter", "endless_unlockTip" and "home/upgrade".
        menu.AddComponent<OpenMenuAni>();
        EngineHost.StepSeconds(0.1f);
        Assert.Equal("mainmenumoveIn_S_E", menu.GetComponent<Animation>().lastPlayed);
        Assert.Equal("pass day 5", tip.text);
        // Opening hides the game center button and clears needShowLevelModel so the level-mode
        // animation plays only once.
        Assert.False(menu.transform.Find("gameCenter").gameObject.activeSelf || Global.needShowLevelModel);
        // The character-unlock tip forwards its click to the upgrade button and clears
        // NeedTipClickCharacter.
        TeachCharacterUnlock2.Instance.SendMessage("OnClick");
        Assert.True(upgrade);
        Assert.False(Data_record.Instance.NeedTipClickCharacter);

        var play = Add<PlayBEvent>();
        play.EffCam = m.Effcam.gameObject;
        play.MainMenu = menu.AddComponent<UIPanel>();
        play.CapterMenu = Add<UIPanel>(root, "chapter");
        play.CapterMenu.gameObject.SetActive(false);
        play.sun = Add<Animation>();
        play.SendMessage("OnClick");
        // Play disables the sun animation at once; 0.8 s later the chapter menu is shown and the
        // main menu and effect camera are hidden.
        Assert.False(play.sun.enabled);
        EngineHost.StepSeconds(0.8f);
        Assert.True(play.CapterMenu.gameObject.activeSelf);
        Assert.False(menu.activeSelf || play.EffCam.activeSelf);

        GameObject quests = Obj("quests", root);
        GameObject[][] g = Enumerable.Range(0, 6).Select(i => new[] { Obj("g" + i, quests) }).ToArray();
        EngineHost.Build(() =>
        {
            var s = quests.AddComponent<SetQuestsChildrenActive>();
            s.missionBtnGos = g[0];
            s.endlessStartGos = g[1];
            s.gameEnd = g[2];
            s.outlastStartGos = g[3];
            s.pauseGos = g[4];
            s.chengjiuGos = g[5];
        });
        EngineHost.StepSeconds(0.1f);
        m.ShowChengjiu();
        EngineHost.StepSeconds(0.1f);
        // ShowChengjiu shows only the last group, the sixth.
        Assert.Equal(new[] { false, false, false, false, false, true }, g.Select(x => x[0].activeSelf));
        quests.SetActive(false);
        // The pause choice is made while the quests panel is inactive; it must take effect when
        // the panel is enabled again, showing only the fifth group.
        Add<Btn_SetQuestUse>().useFor = SetQuestsChildrenActive.Enum_Use.pause;
        Find("Btn_SetQuestUse").SendMessage("OnClick");
        quests.SetActive(true);
        EngineHost.StepSeconds(0.1f);
        Assert.Equal(new[] { false, false, false, false, true, false }, g.Select(x => x[0].activeSelf));

        // The classic button stores "endless" as the scene to load and goes through the loading
        // scene.
        m.Btn_OnClickClassic();
        Assert.Equal("endless", Global.loadName);
        Assert.Equal("loading", Application.loadedLevelName);

        Application.LoadLevel("L1");
        // From a level, this button loads the main menu with the upgrade menu open and the play
        // menu hidden.
        Add<Btn_LevelToUpgrade>().SendMessage("OnClick");
        EngineHost.Step();
        Assert.True(MainLevelManager.Instance.upgradeMenu.activeSelf);
        Assert.False(MainLevelManager.Instance.playMenu.activeSelf);
    }
}
