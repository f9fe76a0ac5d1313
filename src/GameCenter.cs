/*
 * Holds the level's spider tuning values and the player's blood and energy, shared through a
 * static instance that is cleared on destroy only if it still points here. canChongpo turns true
 * once energy reaches 100.
 */
using UnityEngine;

/// <summary>
/// The level's tuning and the player's blood and energy.
/// </summary>
public class GameCenter : MonoBehaviour
{
    public static GameCenter instance;

    public bool isLearn;
    public float spriderMaxG = 160;
    public float spriderMinG = 100;
    public float spriderFG = 300;
    public float spriderFGDis = 10;
    public float spriderMaxDis = 5;
    public bool isWaitForReorn;
    public int nowBlood = 3;
    /// <summary>
    /// 0 to 100.
    /// </summary>
    public float nowEnegry;

    public bool canChongpo
    {
        get { return nowEnegry >= 100; }
    }

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}
