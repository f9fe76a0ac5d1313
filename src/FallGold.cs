/*
 * Drops coins and gold balls as the object climbs. Every 10 units of rise, it clones Gold at its
 * position and tweens the clone over one second to a random point up to one unit to either side
 * and up to one unit higher. Every 65 units, it clones GoldBall. The heights lastY1 and lastY2 are
 * tracked separately, so the two kinds of spawn run on their own schedules.
 */
using UnityEngine;

public class FallGold : MonoBehaviour
{
    public float thisX;
    public GameObject Gold;
    public GameObject GoldBall;
    private float DDis;

    private float lastY1;
    private float lastY2;


    private int GoldBallCount;
    void Start()
    {
        lastY1 = transform.position.y;
        lastY2 = transform.position.y;
    }

    void Update()
    {
        if (transform.position.y > lastY1 + 10)
        {
            BornGold();
        }

        if (transform.position.y > lastY2 + 65f)
        {
            BornBall();
        }
    }
    void BornGold()
    {
        lastY1 = transform.position.y;
        if (Gold != null)
        {
            Vector3 targetPos = transform.position + new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(0, 1f), 0);
            GameObject _Gold = Instantiate(Gold, transform.position, Quaternion.identity);
            TweenPosition.Begin(_Gold, 1f, targetPos);
        }
    }

    void BornBall()
    {
        lastY2 = transform.position.y;
        if (GoldBall != null)
        {

            Instantiate(GoldBall, transform.position, Quaternion.identity);
        }
        else
        {
            Debug.LogError("engryBall is null");
        }
    }
}
