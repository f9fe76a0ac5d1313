/*
 * After SetFollowTrueWait(p) and a delay of p seconds, disables this object's Animation, enables
 * its Collider2D if present, and from then on moves the parent each frame toward the player object
 * from GameUlti.GetMeInLevel.
 */
using UnityEngine;

public class T_FollowMe : MonoBehaviour {

    public bool isFollow;

	// Use this for initialization
	void Awake () {
        isFollow = false;
	}
    float followTime = 0;
    GameObject me;
	// Update is called once per frame
	void Update () {
        if (me == null || !me.activeSelf)
        {
            // The player object is looked up again whenever the cached one is missing or inactive.
            me = GameUlti.GetMeInLevel();
        }
        if (isFollow)
        {
            followTime += Time.deltaTime;
            // The lerp factor grows with followTime: y uses 0.7 after 0.8 s, and the factors reach
            // 1, snapping onto the player, after 1.6 s for x and 1.4 s for y; z is forced to 0.
            transform.parent.position = new Vector3(
                Mathf.Lerp(transform.parent.position.x, me.transform.position.x, 0.2f + followTime * 0.5f),
                Mathf.Lerp(transform.parent.position.y, me.transform.position.y, 0.3f + followTime * 0.5f)
                , 0);
        }
	}
    public void SetFollowTrueWait(float p)
    {
        Invoke("Follow",p);
    }
    void Follow()
    {
        isFollow = true;
        GetComponent<Animation>().enabled = false;

        Collider2D col = GetComponent<Collider2D>();

        if (col != null)
        {
            col.enabled = true;
        }
    }


}
