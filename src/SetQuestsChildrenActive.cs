/*
 * Shows the group of quest-panel objects chosen by the static useFor and hides the rest. Buttons
 * such as Btn_SetQuestUse set useFor before the panel opens. OnEnable forces it to gameEnd when
 * LevelManager.levelType is 1 and schedules UpdateActive 0.05 s later. UpdateActive first turns
 * off every object in all six arrays, then turns on the arrays for the current useFor, so an
 * object listed in several groups ends up shown whenever the chosen group lists it.
 */
using UnityEngine;

public class SetQuestsChildrenActive : MonoBehaviour
{
    public GameObject[] missionBtnGos;
    public GameObject[] endlessStartGos;
    public GameObject[] gameEnd;
    public GameObject[] outlastStartGos;
    public GameObject[] pauseGos;
    public GameObject[] chengjiuGos;

    /// <summary>
    /// Static, so the last value set persists across panel openings until something changes it; the
    /// default is missionBtn.
    /// </summary>
    public static Enum_Use useFor = Enum_Use.missionBtn;
    /// <summary>
    /// Each value maps to one array below, and every value has a case in UpdateActive.
    /// </summary>
    public enum Enum_Use
    {
        missionBtn = 0,
        endlessStart = 1,
        outlastStart = 2,
        gameEnd = 3,
        pause = 4,
        chengjiu = 5,
    }

    void OnEnable()
    {
        if (LevelManager.Instance != null)
        {
            if (LevelManager.Instance.levelType == 1)
            {
                // levelType 1 forces the gameEnd group whatever a button chose, and the change
                // stays in the static.
                useFor = Enum_Use.gameEnd;
            }
        }
        // Invoke runs on scaled time, so when Time.timeScale is small the refresh arrives later in
        // real time; until then the objects keep their previous state.
        Invoke("UpdateActive", 0.05f);//为啥废口的扩展面板，再次打开时的动画关键帧和ActiveGameObject都可以生效，但是setactive，却滞后一帧生效？
    }

    [ContextMenu("test set active")]
    public void UpdateActive()
    {
        // Hide pass: every non-null object in all six arrays is turned off first, so nothing from
        // a previous use stays visible.
        for (int i = 0; i < chengjiuGos.Length; ++i)
        {
            GameObject go = chengjiuGos[i];
            if (go)
            {
                go.SetActive(false);
            }
        }

        for (int i = 0; i < missionBtnGos.Length; ++i)
        {
            GameObject go = missionBtnGos[i];
            if (go)
            {
                go.SetActive(false);
            }
        }
        for (int i = 0; i < endlessStartGos.Length; ++i)
        {
            GameObject go = endlessStartGos[i];
            if (go)
            {
                go.SetActive(false);
            }
        }
        for (int i = 0; i < gameEnd.Length; ++i)
        {
            GameObject go = gameEnd[i];
            if (go)
            {
                go.SetActive(false);
            }
        }
        for (int i = 0; i < outlastStartGos.Length; ++i)
        {
            GameObject go = outlastStartGos[i];
            if (go)
            {
                go.SetActive(false);
            }
        }

        for (int i = 0; i < pauseGos.Length; ++i)
        {
            GameObject go = pauseGos[i];
            if (go)
            {
                go.SetActive(false);
            }
        }

        // Show pass for the current useFor; an object that also appears in another array is turned
        // back on here.
        switch (useFor)
        {
            case Enum_Use.endlessStart:
                {
                    for (int i = 0; i < endlessStartGos.Length; ++i)
                    {
                        GameObject go = endlessStartGos[i];
                        if (go)
                        {
                            go.SetActive(true);
                        }
                    }
                }
                break;
            case Enum_Use.outlastStart:
                {
                    for (int i = 0; i < outlastStartGos.Length; ++i)
                    {
                        GameObject go = outlastStartGos[i];
                        if (go)
                        {
                            go.SetActive(true);
                        }
                    }
                }
                break;
            case Enum_Use.missionBtn:
                {
                    for (int i = 0; i < missionBtnGos.Length; ++i)
                    {
                        GameObject go = missionBtnGos[i];
                        if (go)
                        {
                            go.SetActive(true);
                        }
                    }
                }
                break;
            case Enum_Use.gameEnd:
                {
                    for (int i = 0; i < gameEnd.Length; ++i)
                    {
                        GameObject go = gameEnd[i];
                        if (go)
                        {
                            go.SetActive(true);
                        }
                    }
                }
                break;
            case Enum_Use.pause:
                {
                    for (int i = 0; i < pauseGos.Length; ++i)
                    {
                        GameObject go = pauseGos[i];
                        if (go)
                        {
                            go.SetActive(true);
                        }
                    }
                }
                break;
            case Enum_Use.chengjiu:
                {
                    for (int i = 0; i < chengjiuGos.Length; ++i)
                    {
                        GameObject go = chengjiuGos[i];
                        // This group goes through GameUlti.TrySetActive instead of the inline null
                        // test the other groups use.
                        GameUlti.TrySetActive(go, true);
                    }
                }
                break;
        }
    }
}
