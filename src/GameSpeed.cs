/*
 * Drives Time.timeScale from gameTargetSpeed times the static multiplier otherTimeScale. Update
 * reacts to BattleUI pause changes. FixedUpdate adjusts the multiplier: slow motion on game over,
 * a slowdown while Me.isMouseDown is false, easing back while pressed, and a slow decay in learn
 * mode. It then writes timeScale and fixedDeltaTime while a battle is running. The single instance
 * exists only after CreateInstance, on its own GameObject; DestroyInstance, or destroying that
 * object, resets both scales to 1 through OnDestroy.
 */
using UnityEngine;

public class GameSpeed : MonoBehaviour
{
    private static GameSpeed instance_;
    public static GameSpeed Instance
    {
        get
        {
            return instance_;
        }
    }
    public float gameTargetSpeed = 1;
	/// <summary>
	/// Static, so it keeps its value with or without an instance; OnDestroy puts it back to 1.
	/// </summary>
	public static float otherTimeScale = 1;

    public static void CreateInstance()
    {
        Debug.Log("create GameSpeed");
        // A second call only logs an error and keeps the existing instance.
        if (instance_ == null)
        {
            GameObject newGO = new GameObject("game speed");
            instance_ = newGO.AddComponent<GameSpeed>();
        }
        else
        {
            Debug.LogError("game speed not null,don`t need create new");
        }
    }

    public static void DestroyInstance()
    {
        if (instance_ != null)
        {
            GameObject go = instance_.gameObject;
            if (go)
            {
                Destroy(go);
            }
            instance_ = null;
        }
    }

    private bool isLooping_;
    private float startLoopingTime_;

    void Update()
    {
        bool isPause = BattleUI.Instance != null && BattleUI.Instance.IsPause;
        // Outside a pause, a zero timeScale is lifted to 0.01 so time does not stay frozen.
        if (Time.timeScale <= 0 && !isPause)
        {
            Time.timeScale = 0.01f;
        }
        // Acts only when the pause state changes; isLastPause starts at -1, so the first frame
        // always runs one branch.
        if (isPause != (isLastPause == 1) || isLastPause == -1)
        {
            if (isPause)
            {
                // During a pause FixedUpdate leaves otherTimeScale alone, so once a battle is
                // running this tiny value is what its final lines multiply into timeScale.
                otherTimeScale = 0.00001f;
            }
            else
            {
                otherTimeScale = 1;
                Time.timeScale = 1;
            }
        }
        isLastPause = isPause ? 1 : 0;
    }
    /// <summary>
    /// -1 means no frame seen yet, 1 paused, 0 running.
    /// </summary>
    int isLastPause = -1;

    void OnDestroy()
    {
        Time.timeScale = 1;
        otherTimeScale = 1;
    }
    float gameOverTime = 0;
    /// <summary>
    /// Previous step's gameState, compared to detect entry into GameOver.
    /// </summary>
    int lastGameState = -1;
    void FixedUpdate()
    {
        // GameOver runs at half speed for its first 2 real seconds; realtimeSinceStartup is
        // unaffected by timeScale. After that, gameTargetSpeed is restored only if the scale is
        // still below 0.8.
        if (LevelManager.Instance != null && LevelManager.Instance.gameState == GameConst.GameState.GameOver)
        {
            if (lastGameState != LevelManager.Instance.gameState)
            {
                gameOverTime = Time.realtimeSinceStartup;
            }
            if (Time.realtimeSinceStartup - gameOverTime < 2f)//在must die的前两秒变慢
            { otherTimeScale = 0.5f; Time.timeScale = 0.5f; }
            else
            {
                if (Time.timeScale < 0.8f)
                {
                    otherTimeScale = gameTargetSpeed; Time.timeScale = gameTargetSpeed;
                }
            }
        }
        else
        {
            // Outside learn mode and outside a pause, the multiplier follows the pointer state.
            if (!GameCenter.instance.isLearn)
            {
                if (BattleUI.Instance != null && BattleUI.Instance.IsPause)
                {
                }
                else
                {
                    bool isCongci = UIJump.IsCongci;
                    if (Me.isMouseDown == true)
                    {
                        // The latch turns true when the pointer is up during UIJump.IsCongci and
                        // clears on the next press, so after that state ends no slowdown starts
                        // until the player has pressed once.
                        isLastCongciNotPress = false;
                    }
                    if (Me.isMouseDown == false)
                    {
                        if (isCongci)
                        {
                            isLastCongciNotPress = true;
                        }
                    }
                    if (Me.isMouseDown == false && !isCongci && !isLastCongciNotPress)
                    {
                        // Decays by 0.1 per fixed step down to a 0.005 floor: from 1 it reads 0.9,
                        // 0.8 and so on, reaching the floor after about ten steps; a value above 1
                        // snaps straight to 0.005.
                        if (otherTimeScale > 0.005f && otherTimeScale <= 1)
                        {
                            otherTimeScale -= 0.1f;
                            if (otherTimeScale < 0.005f)
                                otherTimeScale = 0.005f;
                        }
                        else
                        {
                            otherTimeScale = 0.005f;
                        }
                    }
                    else
                    {
                        // UISlowTime forces 0.4; otherwise the multiplier climbs 0.05 per step
                        // until it reaches gameTargetSpeed, about 20 steps from 0.005 to 1, and it
                        // can end slightly above.
                        if (UISlowTime.Instance != null && UISlowTime.Instance.IsSlow && !isCongci)
                        {
                            otherTimeScale = 0.4f;
                        }
                        else if (otherTimeScale < gameTargetSpeed)
                        {
                            otherTimeScale += 0.05f;
                        }
                    }
                }
            }

            if (GameCenter.instance.isLearn)
            {
                // Learn mode decays more slowly, 0.01 per step to a 0.01 floor, whatever the input
                // or pause state.
                if (otherTimeScale > 0.01f)
                {


                    otherTimeScale -= 0.01f;
                    if (otherTimeScale < 0.01f)
                        otherTimeScale = 0.01f;
                }
            }
        }

        if (LevelManager.Instance == null)
        {
            return;
        }

        // lastGameState updates only here, so the 2-second window starts on the first step that
        // sees GameOver.
        lastGameState = LevelManager.Instance.gameState;

        // Before the battle starts, timeScale and fixedDeltaTime are not written here.
        if (!LevelManager.Instance.isStartBattle)
        {
            return;
        }

        if (LevelManager.Instance.isFinishBattle)
        {
            // After the battle ends, the multiplier resets to 1, but timeScale is not rewritten
            // here.
            otherTimeScale = 1;
            return;
        }

        Time.timeScale = Mathf.Clamp(gameTargetSpeed * otherTimeScale, 0, 100);
        // fixedDeltaTime shrinks with the multiplier, so real time between physics steps stays
        // 0.03333 divided by gameTargetSpeed; with speed 1 and multiplier 0.5, timeScale is 0.5
        // and fixedDeltaTime 0.016665, still about 30 steps per real second.
        Time.fixedDeltaTime = 0.033330f * otherTimeScale;
    }
    bool isLastCongciNotPress = false;
}
