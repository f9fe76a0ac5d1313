/*
 * Launches ball on mouse release: the direction points from the clicked world point toward this
 * object, and the ball is then driven at speed 5 along it.
 */
using UnityEngine;

public class Move : MonoBehaviour
{

	
	// Update is called once per frame
	void Update () {

        if (GameInput.GetMouseButtonUp(0))
        {
            GetMousePos();
            SetDir();
        }
        if (isMoving)
        {
            // The velocity is reassigned every frame, so collisions or other forces cannot change
            // the ball's course for long.
            ball.GetComponent<Rigidbody2D>().velocity = new Vector2(Dir.x * 5, Dir.y * 5);
        }

	}



    public Vector3 GetMousePos()
    {
        // The depth is the camera's distance from z = 0, so the click maps onto that plane.
        Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(GameInput.mousePosition.x, GameInput.mousePosition.y, Mathf.Abs(Camera.main.transform.position.z)));

        Debug.Log(pos);

        return pos;

    }
    private bool isMoving;
    private Vector3 Dir;

    /*获得方向*/
    private void SetDir()
    {
        isMoving = false;
        Dir = Vector3.Normalize(transform.position - GetMousePos());

        isMoving = true;
    }

    public Transform ball;
}
