/*
 * Publishes the scene's BattleUI through Instance and flips IsPause on each click of pauseButton.
 * Instance is cleared on destroy only if it still points here.
 */
using UnityEngine;

public class BattleUI : MonoBehaviour
{
    public static BattleUI Instance { get; private set; }
    public GameObject pauseButton;
    public bool IsPause { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // The handler is attached in Start, so pauseButton must already be assigned by then.
        UIEventListener.Get(pauseButton).onClick += OnClickPause;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    void OnClickPause(GameObject go)
    {
        IsPause = !IsPause;
    }
}
