/*
 * Moves this object along x opposite to the player's x, scaled by speed and eased with Lerp,
 * looking the player up each frame until found.
 */
using UnityEngine;

public class MoveByMe : MonoBehaviour
{
    public float speed;
    public int smooth;

    private GameObject me;
    // Update is called once per frame
    void Update()
    {
        if (me != null)
        {
            // The lerp factor is deltaTime * smooth. A higher smooth follows faster, and values of
            // 1 or more snap at low frame rates.
            transform.position = Vector3.Lerp(transform.position,
                new Vector3(-me.transform.position.x * speed, transform.position.y, transform.position.z),
                Time.deltaTime * smooth);
        }
        else
        {
            me = GameUlti.GetMeInLevel();
        }
    }
}
