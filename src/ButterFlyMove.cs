/*
 * Makes the object follow the player's height plus distance, easing toward it in FixedUpdate and
 * never moving down. Once its tracked height passes destroyY, worked out in Start from the parent
 * Lu2Prefab position plus the LU2Frame length, it disables the child FallGold, schedules its own
 * destruction in two seconds and doubles its follow speed. The isNeedDestroy flag makes that
 * happen once.
 */
using UnityEngine;
using Doodle_Jump;
using LU2;

public class ButterFlyMove : MonoBehaviour
{
    public float distance;
    private float y;
    private float destroyY;
    public GameObject me;
    private bool isNeedDestroy;
    public float followSpeed = 0.5f;

    void Start()
    {
        y = transform.position.y;

        if (transform.parent != null)
        {
            var lu = GetComponentInParent<Lu2Prefab>();
            var frame = GetComponentInParent<LU2Frame>();
            if (lu != null)
            {
                destroyY = lu.transform.position.y + frame.unityLength;
            }
        }
    }


    void OnLuDestroy()
    {
        var fal = GetComponentInChildren<FallGold>();
        if (fal != null)
        {
            fal.enabled = false;
        }

        Destroy(gameObject, 2);
        isNeedDestroy = true;
        followSpeed *= 2;
    }
    void FixedUpdate()
    {
        if (!isNeedDestroy && y > destroyY)
        {
            OnLuDestroy();
        }
        if (me == null)
        {
            me = GameUlti.GetMeInLevel(); 
        }
        if (me == null)
        {
            return;
        }
        float destY = me.transform.position.y + distance;
        // The object only rises: if the target is below the current height, the position is left
        // unchanged this step.
        if (destY < y)
        {
            return;
        }
        y = Mathf.Lerp(y, destY, followSpeed * Time.fixedDeltaTime);
        transform.position = new Vector3(transform.position.x, y,  0);
    }
}
