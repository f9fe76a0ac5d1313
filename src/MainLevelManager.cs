/*
 * Drives the main menu scene. Awake makes sure PlayerSystem exists and publishes this object as
 * the static Instance. Start sets the UI language on first run, hides the story objects, and then
 * shows exactly one of the play, level and upgrade menus depending on Global flags. The level-menu
 * helpers scroll levelsroot by LEVEL_SPACE per level. The Social wrappers act only while the local
 * user is authenticated.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
public class MainLevelManager : MonoBehaviour
{
    public GameObject playMenu;
    public GameObject levelMenu;
    public GameObject upgradeMenu;
    public GameObject levelsroot;
    public AnimationCurve animcurve;

    public UIPanel dragpanel;
    TweenPosition tp;
    public GameObject musicplay;
    public GameObject uiroot;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy. A second instance would overwrite it.
    /// </summary>
    public static MainLevelManager Instance { get; private set; }

    void Awake()
    {
        // Creates PlayerSystem here when it does not exist yet, so it is ready before Start and
        // before other scripts in this scene read it.
        if (PlayerSystem.Instance == null)
        {
            PlayerSystem.CreateInstance();
        }
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    public Transform Effcam;
    public void Start()
    {
        #region 设置多语言
        // GetInt returns 0 for a missing key, so this branch runs until isSetlanguage holds a
        // non-zero value.
        if (PlayerPrefs.GetInt("isSetlanguage") == 0)
        {
            string len = Application.systemLanguage.ToString();

            // Maps the system language name to a localization key. For example, ChineseTraditional
            // becomes "Ch2", and any language not listed falls back to "English".
            switch (len)
            {
                case "English":
                    len = "English";
                    break;
                case "ChineseSimplified":
                    len = "Chinese";
                    break;
                case "ChineseTraditional":
                    len = "Ch2";
                    break;
                case "Chinese":
                    len = "Chinese";
                    break;
                default:
                    len = "English";
                    break;
            }
            Localization.language = len;
        } 
        #endregion

        // Find searches only direct children by name. If no child is called "Eff Camera", Effcam
        // is null and showEff and hideEff throw.
        Effcam = this.transform.Find("Eff Camera");

        #region
        // A storyon value of 0, including a key that was never saved, hides uiroot and the music
        // player.
        if (PlayerPrefs.GetInt("storyon") == 0)
        {
            uiroot.SetActive(false);

            musicplay.SetActive(false);

        }
        #endregion

        // All three menus are switched off first so the branches below leave exactly one active.
        levelMenu.SetActive(false);
        playMenu.SetActive(false);
        upgradeMenu.SetActive(false);
        // Coming back from a battle with a recorded level name, and with no request to show the
        // level model, opens the level menu. Otherwise the upgrade flag is checked.
        if (!string.IsNullOrEmpty(Global.lastBattleLevelName) && !Global.needShowLevelModel)
        {
            levelMenu.SetActive(true);
        }
        else
        {
            if (Global.needOpenUpgrade)
            {
                // The flag is consumed here, so the upgrade menu opens only once per request.
                Global.needOpenUpgrade = false;
                upgradeMenu.SetActive(true);

                if (RootAnims.Instance != null)
                {
                    RootAnims.Instance.PlayAnim("Gold");
                }
            }
            else
            {
                playMenu.SetActive(true);
            }
        }
    }

    public void showEff()
    {
        Effcam.gameObject.SetActive(true);
    }

    public void hideEff()
    {
        Effcam.gameObject.SetActive(false);
    }

    public void ShowSetUP()
    {
        HideMainMenu();
        // The 0.5 s delay lets the main menu's reverse animation play before the set-up screen is
        // created.
        Invoke("_ShowSetUP", 0.5f);
    }

    void _ShowSetUP()
    {
        UISetUp setUp = UISetUp.GetOrCreateInstance();
        // ShowMainMenu is subscribed so that leaving set-up plays the menu back in.
        setUp.onClickBack += ShowMainMenu;
    }

    #region
    void HideMainMenu()
    {

        // Hiding plays the same clip as showing, but backwards: speed -1 starting at time = length
        // runs the clip from its end to its start.
        string togglingAnimation = "mainmenumoveIn";
        Animation ani = playMenu.GetComponent<Animation>();
        AnimationState state = ani[togglingAnimation];
        state.speed = -1;
        state.time = state.length;
        ani.enabled = true;
        ani.Play(togglingAnimation);
    }
    void ShowMainMenu()
    {

        string togglingAnimation = "mainmenumoveIn";
        Animation ani = playMenu.GetComponent<Animation>();
        AnimationState state = ani[togglingAnimation];
        // Speed 1 from time 0 plays the clip forward from its start, the reverse of HideMainMenu.
        state.speed = 1;
        state.time = 0;
        ani.enabled = true;
        ani.Play(togglingAnimation);
    }
    #endregion

    public void MoveLevelsMenu2()
    {
        Debug.Log("MoveLevelsMenu2");

        string lastBattle = Global.lastBattleLevelName;

        // Names of one character or fewer return early and leave lastBattleLevelName set. The code
        // expects a one-character prefix followed by a number.
        if(lastBattle.Length <= 1)
        {
            Debug.Log(lastBattle);
            return;
        }

        int index = 0;

        if (Global.needShowNextLevel)
        {
            Global.needShowNextLevel = false;
            // If the suffix does not parse, the out parameter leaves index at 0.
            if (int.TryParse(lastBattle.Substring(1), out index))
            {
                // For the next level, "L5" gives 5 + 1 = 6. The result is capped at 18.
                index += 1;

                if(index >= 19)
                {
                    index = 18;
                }
            }
        }
        else
        {
            Debug.Log(lastBattle);

            // Without the next-level flag, "L5" gives 5 - 1 = 4. int.Parse throws here on a
            // non-numeric suffix.
            index = int.Parse(lastBattle.Substring(1)) - 1;
        }

        PanelMoveToLevel(index);

        // Cleared after the move, so a later Start no longer opens the level menu for this battle.
        Global.lastBattleLevelName = string.Empty;
    }
    public void JumpToMaxLevel2()
    {
        int index = GameData.GetInstance().maxLevelIndex;
        Debug.Log(string.Format("跳到最高关卡，现在跳到第{0}关", index));

        PanelMoveToLevel(index);
    }


    void PanelTweenToLevel(float movetime, int levelIndex)
    {
        // The tween ends one level lower than PanelMoveToLevel would place it. Index 3 ends at y =
        // 30 + 300 * 2 = 630, starting from y = -270.
        Vector3 endpos = new Vector3(0, 30 + LEVEL_SPACE * (levelIndex-1), 0);
        tp = TweenPosition.Begin(levelsroot, movetime, endpos);
        tp.from = new Vector3(0, -270, 0);
        tp.animationCurve = animcurve;

        // The clip offset still uses the full index. Index 3 gives -900.
        NGUITools.FindInParents<UIPanel>(levelsroot).clipOffset = new Vector2(0, -LEVEL_SPACE * levelIndex);
    }

    void PanelMoveToLevel(int levelIndex)
    {
        // Index 4 puts the root at y = 30 + 300 * 4 = 1230.
        Vector3 endpos = new Vector3(0, 30 + LEVEL_SPACE * levelIndex, 0);
        levelsroot.transform.localPosition = endpos;

        // The clip offset moves by -300 per index in the opposite direction to the root. Index 4
        // gives -1200.
        NGUITools.FindInParents<UIPanel>(levelsroot).clipOffset = new Vector2(0, -LEVEL_SPACE * levelIndex);
    }

    public void Btn_OnClickClassic()
    {
        // Global.loadName is set before the scene load, so it is already in place when the
        // "loading" scene starts.
        Global.loadName = "endless";

        Application.LoadLevel("loading");
    }

    public void ShowChengjiu()
    {
        // useFor is set before the panel is shown. The leading "/" in Find matches only a root
        // object named "UI Root".
        SetQuestsChildrenActive.useFor = SetQuestsChildrenActive.Enum_Use.chengjiu;

        GameObject quests = GameObject.Find("/UI Root/quests");

        if (quests != null)
        {
            UI_QuestMissionManager.ShowQuestPanel(quests.transform, true);
        }
        else
        {
            Debug.LogError("cannot find/UI Root/quests");
        }
    }

    /// <summary>
    /// The vertical distance, in local units, between two consecutive levels in the level menu.
    /// </summary>
    private const int LEVEL_SPACE = 300;







    void HandleAuthenticated(bool success)
    {
        Debug.Log("*** HandleAuthenticated: success = " + success);

        // On success, friends, achievements and achievement descriptions are requested together.
        // Each result only logs through its own handler.
        if (success)
        {
            Social.localUser.LoadFriends(HandleFriendsLoaded);
            Social.LoadAchievements(HandleAchievementsLoaded);
            Social.LoadAchievementDescriptions(HandleAchievementDescriptionsLoaded);
        }
    }

    void HandleFriendsLoaded(bool success)
    {
        Debug.Log("*** HandleFriendsLoaded: success = " + success);

        foreach (IUserProfile friend in Social.localUser.friends)
        {
            Debug.Log("*   friend = " + friend);
        }
    }

    void HandleAchievementsLoaded(IAchievement[] achievements)
    {
        Debug.Log("*** HandleAchievementsLoaded");

        foreach (IAchievement achievement in achievements)
        {
            Debug.Log("*   achievement = " + achievement);
        }
    }
    void HandleAchievementDescriptionsLoaded(IAchievementDescription[] achievementDescriptions)
    {
        Debug.Log("*** HandleAchievementDescriptionsLoaded");

        foreach (IAchievementDescription description in achievementDescriptions)
        {
            Debug.Log("*   achievementDescription = " + description);
        }
    }

    public void ReportProgress(string achievementId, double progress)
    {
        // When the user is not authenticated, nothing is sent and HandleProgressReported is never
        // called.
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(achievementId, progress, HandleProgressReported);
        }
    }

    void HandleProgressReported(bool success)
    {
        Debug.Log("*** HandleProgressReported: success = " + success);
    }

    public void ShowAchievements()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
    }

    public void ReportScore(string leaderboardId, long score)
    {
        if (Social.localUser.authenticated)
        {
            // Social.ReportScore takes the score before the leaderboard id, the reverse of this
            // method's parameter order.
            Social.ReportScore(score, leaderboardId, HandleScoreReported);
        }
    }

    public void HandleScoreReported(bool success)
    {
        Debug.Log("*** HandleScoreReported: success = " + success);
    }

    public void ShowLeaderboard()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
    }

}
