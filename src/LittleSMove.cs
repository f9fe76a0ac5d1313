/*
 * Each LateUpdate pushes the body sideways with a force of 800, to the left or right depending on
 * isLeft. When the BosMove on the same object has nonzero speed, it also replaces the velocity
 * with a purely vertical one at that speed.
 */
using UnityEngine;

public class LittleSMove : MonoBehaviour
{


    Rigidbody2D thisRig;
    public bool isLeft;
    BosMove bm_;
    void Start()
    {
        bm_ = this.gameObject.GetComponent<BosMove>();
        thisRig = this.gameObject.GetComponent<Rigidbody2D>();
    }

    void LateUpdate()
    {
        if (isLeft)
        {
            thisRig.AddForce(new Vector2(-800, 0), ForceMode2D.Force);
        }
        else
        {
            thisRig.AddForce(new Vector2(800, 0), ForceMode2D.Force);

        }
        if (bm_.speed != 0)
        {
            thisRig.velocity = new Vector2(0, bm_.speed);
        }

    }
}
