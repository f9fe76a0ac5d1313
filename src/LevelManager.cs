/*
 * Drives one run from GameIndex through GameRuning to GameOver. Awake must run after the player
 * object exists: it records the player's position as StartPoint, creates the per-run GameSpeed and
 * Data_RecordLevel, reads the story level's table row, and for the endless level creates
 * RandomMissionManager. StartBattle switches to running only once. While running, Update turns
 * height above StartPoint into runMeter. Gameover pays out gold once, then either counts a story
 * finish or updates the best distance and rewards finished missions.
 */
using UnityEngine;

/// <summary>
/// The level's manager: the run from the first tap to Gameover. The level named "endless" is the
/// endless level (levelType 1), every other one a story level (levelType 0).
/// </summary>
public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance { get; private set; }

    public int gameState = GameConst.GameState.GameIndex;
    public int levelType;
    public Data_LevelData leveldata;
    public bool isStartBattle;
    public bool isFinishBattle;

    void Awake()
    {
        Instance = this;
        // Created here if missing because StartBattle and Gameover both read PlayerSystem.
        if (PlayerSystem.Instance == null)
        {
            PlayerSystem.CreateInstance();
        }
        string levelName = Application.loadedLevelName;
        levelType = levelName == "endless" ? 1 : 0;
        if (levelType == 0)
        {
            // The row is found by scene name; "L1" looks up the row whose first field is L1.
            leveldata = Data_Util.GetLevelData(levelName);
        }
        GameSpeed.CreateInstance();
        Data_RecordLevel.CreateInstance();
        GameObject me = GameUlti.GetMeInLevel();
        if (me != null)
        {
            Data_RecordLevel.Instance.StartPoint = me.transform.position;
            Data_RecordLevel.Instance.isSetStartPoint = true;
        }
        if (levelType == 1)
        {
            RandomMissionManager.CreateInstance();
        }
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
        GameSpeed.DestroyInstance();
    }

    /// <summary>
    /// Called by the first tap; raises onBreakOut once.
    /// </summary>
    public void StartBattle()
    {
        // Repeated taps return here, so onBreakOut is raised only once.
        if (isStartBattle)
        {
            return;
        }
        isStartBattle = true;
        gameState = GameConst.GameState.GameRuning;
        Debug.Log("battle start: " + Application.loadedLevelName);
        if (PlayerSystem.Instance.eventSys.onBreakOut != null)
        {
            PlayerSystem.Instance.eventSys.onBreakOut();
        }
    }

    void Update()
    {
        if (gameState != GameConst.GameState.GameRuning)
        {
            return;
        }
        GameObject me = GameUlti.GetMeInLevel();
        // For example, a player 10 units above StartPoint gives 10 × 0.51 = 5.1 m.
        if (me != null)
        {
            // Units to meters, the scale ToolSpawner2 uses.
            Data_RecordLevel.Instance.runMeter = (me.transform.position.y - Data_RecordLevel.Instance.StartPoint.y) * 0.51f;
        }
    }

    public void Gameover()
    {
        // Repeat calls, such as a trigger sent every frame, do nothing after the first.
        if (gameState == GameConst.GameState.GameOver)
        {
            return;
        }
        gameState = GameConst.GameState.GameOver;
        isFinishBattle = true;
        string levelName = Application.loadedLevelName;
        Global.lastBattleLevelName = levelName;

        Data_RecordLevel record = Data_RecordLevel.Instance;
        int gold = record.curGetGoldNum;
        if (PlayerSystem.Instance.isDoubleGold)
        {
            // With double gold, 35 collected becomes 70.
            gold *= 2;
        }
        PlayerSystem.Instance.moneySys.Gold += gold;

        if (levelType == 0)
        {
            // A story level counts as finished only with blood left. FinishCount then rises, for
            // example from 0 to 1, and Main_level is told to show the next level.
            if (GameCenter.instance.nowBlood > 0)
            {
                leveldata.FinishCount++;
                Global.needShowNextLevel = true;
            }
            Debug.Log("game over: " + levelName + ", finished " + leveldata.FinishCount + " times");
            return;
        }

        // runMeter is truncated to whole meters before comparing, so 123.9 counts as 123.
        if ((long)record.runMeter > Data_record.Instance.BestRunMeterClassic)
        {
            Data_record.Instance.BestRunMeterClassic = (long)record.runMeter;
        }
        RandomMissionManager missions = RandomMissionManager.Instance;
        for (int i = 0; i < missions.endlessMissionDatas.Length; i++)
        {
            Data_QuestMission mission = missions.endlessMissionDatas[i];
            // Each completed mission pays its reward and is replaced at the same index.
            if (mission.CanFinish())
            {
                mission.reward.GaveReward();
                missions.ResetMission(false, i);
                // A new mission counts from the next run on.
                missions.endlessMissionDatas[i].isNewMission = true;
            }
        }
        // Saved after the replacements so the new missions persist.
        missions.Save();
        Debug.Log("game over: endless, " + (long)record.runMeter + " m");
    }

    public void Mainmenu_Upgrade()
    {
        Global.needOpenUpgrade = true;
        // Clearing the last level name before loading Main_level leaves only the upgrade request
        // to act on.
        Global.lastBattleLevelName = string.Empty;
        Application.LoadLevel("Main_level");
    }
}
