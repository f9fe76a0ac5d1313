using System;
using UnityEngine;

/// <summary>
/// The player. While the battle runs its Rigidbody2D's gravityScale follows gravity; a negative
/// value pulls it up, as for the spider.
/// </summary>
public class Me : MonoBehaviour
{
    /// <summary>
    /// True from a press to its release.
    /// </summary>
    public static bool isMouseDown;
    public static bool touchedJJ;
    public static int DeadEffectIndex;

    public float gravity = -10;
    public bool isBug;
    public BugData bugdata = new BugData();
    public UnityEngine.Object jj_;
    public int JJOutNum;
    public int JJOutMaxNum;
    public float lasthurtTime = -100;
    public float lastRebornTime = -100;

    Rigidbody2D rig;
    Me_Gold meGold;
    Me_MC meMC;

    void Start()
    {
        rig = GetComponent<Rigidbody2D>();
        JJOutMaxNum = PlayerSystem.Instance.GetOutJJNum();
        meGold = GetComponent<Me_Gold>();
        if (meGold != null)
        {
            meGold.Init(this);
        }
        meMC = GetComponent<Me_MC>();
        if (meMC != null)
        {
            meMC.Init();
        }
    }

    void Update()
    {
        if (GameInput.GetMouseButtonDown(0))
        {
            isMouseDown = true;
        }
        if (GameInput.GetMouseButtonUp(0))
        {
            isMouseDown = false;
        }
        if (meGold != null)
        {
            meGold.MyUpdate();
        }
        if (meMC != null)
        {
            meMC.MyUpdate();
        }
    }

    void FixedUpdate()
    {
        bool running = LevelManager.Instance != null && LevelManager.Instance.gameState == GameConst.GameState.GameRuning;
        rig.gravityScale = running ? gravity : 0;
    }

    /// <summary>
    /// A loss starts the blink and is recorded at the current runMeter; no blood left ends the run.
    /// </summary>
    public void AddHP(int hp, int type)
    {
        GameCenter.instance.nowBlood += hp;
        if (hp < 0)
        {
            lasthurtTime = Time.realtimeSinceStartup;
            Data_RecordLevel record = Data_RecordLevel.Instance;
            float[] hurts = new float[record.curGetHurtRunMeterArray.Length + 1];
            Array.Copy(record.curGetHurtRunMeterArray, hurts, hurts.Length - 1);
            hurts[hurts.Length - 1] = record.runMeter;
            record.curGetHurtRunMeterArray = hurts;
        }
        if (GameCenter.instance.nowBlood <= 0)
        {
            LevelManager.Instance.Gameover();
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Broud" && meMC != null)
        {
            meMC.OnCollisionBroud(transform.position);
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        // The coin's T_FollowMe child is what touches the player.
        T_FollowMe coin = coll.GetComponent<T_FollowMe>();
        if (coin != null)
        {
            Data_RecordLevel.Instance.curGetGoldNum++;
            Destroy(coin.transform.parent.gameObject);
        }
    }
}

public class BugData
{
    /// <summary>
    /// The share of the bug ride left, 0 to 1.
    /// </summary>
    public float rate;
}
