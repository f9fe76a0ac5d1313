/*
 * Once the player's onBreakOut event fires, raises difficulty every changeNeedTime seconds. Each
 * step lowers Me.gravity by 10 and raises GameCenter's spriderMinG, spriderMaxG and spriderFG by
 * 10, each capped using MaxSpeed. Start subscribes to onBreakOut, and OnDisable unsubscribes.
 */
using UnityEngine;

public class SetSDifficult : MonoBehaviour {
    public float MaxSpeed;
    public float changeNeedTime = 1;
    float _lastime;
    bool isStart;
    float DMax;
    float DFG;
    GameCenter gc;
	// Use this for initialization
	void Start () {
        gc = FindObjectOfType<GameCenter>();
        isStart = false;
        PlayerSystem.Instance.eventSys.onBreakOut += StartGame;
        // The gaps are measured once, here, so the caps keep them; for example, min 100 and max
        // 150 give DMax 50, so max is capped at MaxSpeed + 50.
        DMax = gc.spriderMaxG - gc.spriderMinG;
        DFG = gc.spriderFG - gc.spriderMinG;

	}
    void OnDisable()
    {
        if (PlayerSystem.Instance != null)
            PlayerSystem.Instance.eventSys.onBreakOut -= StartGame;
    }
    void StartGame()
    {
        _lastime = Time.time;
        isStart = true;
    }
	// Update is called once per frame
	void Update () {
	    if(isStart)
        {
            float dTime = Time.time - _lastime;
            // The timer resets only when a change fires, so changes come about every
            // changeNeedTime seconds of scaled time.
            if(dTime>changeNeedTime)
            {
                _lastime = Time.time;
                Change();
            }
        }
	}
   
    void Change() 
    {
        Me me = FindObjectOfType<Me>();
        // Gravity becomes more negative each step and is floored at -MaxSpeed.
        me.gravity -= 10;
        if (me.gravity < -MaxSpeed)
            me.gravity = -MaxSpeed;

        gc.spriderMaxG += 10;
        gc.spriderMinG += 10;
        gc.spriderFG += 10;
        if (gc.spriderMinG > MaxSpeed)
        {
            gc.spriderMinG = MaxSpeed;
        }

        if (gc.spriderMaxG > MaxSpeed + DMax)
        {
            gc.spriderMaxG = MaxSpeed + DMax;
        }
        if (gc.spriderFG > MaxSpeed + DFG)
        {
            gc.spriderFG = MaxSpeed + DFG;
        }

    }
}
