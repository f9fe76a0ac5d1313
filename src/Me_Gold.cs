/*
 * Makes the player flicker for 2 seconds after being hurt or reborn by toggling rends, and turns
 * them back on once that window ends. Init must supply the Me object before MyUpdate runs.
 */
using UnityEngine;

public class Me_Gold : MonoBehaviour
{
    private Me me_;
    public Renderer[] rends;

    public void Init(Me p)
    {
        me_ = p;
    }

    private int lastIsGold = -1;
    public void MyUpdate()
    {
        bool isGold = (Time.realtimeSinceStartup <= me_.lasthurtTime + 2) ||
            (Time.realtimeSinceStartup <= me_.lastRebornTime + 2);

        int isGoldInt = System.Convert.ToInt32(isGold);
        if (isGold)
        {
            for (int i = 0; i < rends.Length; i++)
            {
                // Integer division makes the renderers alternate every 5 frames: frames 0 to 4 are
                // on, 5 to 9 are off.
                rends[i].enabled = Time.frameCount / 5 % 2 == 0;
            }
        }
        else if (isGoldInt != lastIsGold)
        {
            // Runs only on the first frame after a flicker window. lastIsGold starts at -1, so the
            // very first non-flicker frame also re-enables every renderer.
            for (int i = 0; i < rends.Length; i++)
            {
                rends[i].enabled = true;
            }
        }

        lastIsGold = isGoldInt;
    }
}
