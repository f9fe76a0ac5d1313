/*
 * Breaks after a set number of player hits. Start reads the limit from PlayerSystem. Each
 * collision with Me counts one hit, spawns the touch effect and plays the Animation, and the rock
 * is destroyed once the count equals the limit.
 */
using UnityEngine;
using Doodle_Jump;

public class FireRock : MonoBehaviour
{

    public int hitNum;
    int nowNum;
    public GameObject TouchEff;
    public GameObject BreakEff;
    void Start()
    {
        hitNum = PlayerSystem.Instance.GetHitRockNum();
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Me")
        {
            nowNum++;
            //开始播放火焰石块损坏动画
            if (TouchEff)
            {
                Instantiate(TouchEff, transform.position, Quaternion.identity);
            }
            else
            {
                Debug.LogError(gameObject.name + " has no toucheff");
            }
            gameObject.GetComponent<Animation>().Play();
        }

        if (nowNum == hitNum)
        {
            Destroy(gameObject);
        }
    }
}
