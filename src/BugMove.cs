/*
 * Moves the object straight up at moveSpeed units per second, but only while it is less than 50
 * units above the camera taken from GameCam.Instance in Start.
 */
using UnityEngine;
using Doodle_Jump;

public class BugMove : MonoBehaviour
{
    private float startTime;
    public float offset;

    private Transform camTr = null;

    private bool isMove;

    public float moveSpeed = 15f;

    void Start()
    {
        startTime = Time.time;
        camTr = GameCam.Instance.transform;
    }

    void Update()
    {
        if (transform.position.y - camTr.position.y < 50f)
        {
            transform.position += new Vector3(0, moveSpeed * Time.deltaTime, 0);
        }
        else
        {
            return;
        }
    }
}
