/*
 * Kills the player on touch: an object tagged "Me" entering the trigger sets DeadEffectIndex to 0
 * and passes -100 and 14 to the player's AddHP.
 */
using UnityEngine;

public class SpriderKill : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Me")
        {
            Me.DeadEffectIndex = 0;
            GameUlti.GetMeInLevel().GetComponent<Me>().AddHP(-100, 14);
        }
    }



    public SpriderKill()
    {
    }
}
