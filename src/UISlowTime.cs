/*
 * A toggle button: each click flips IsSlow. Instance points at the latest awoken copy until that
 * copy is destroyed.
 */
using UnityEngine;

public class UISlowTime : MonoBehaviour
{
    public static UISlowTime Instance { get; private set; }
    public bool IsSlow { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    void OnClick()
    {
        IsSlow = !IsSlow;
    }
}
