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
        if (flag)
        {
            // Speed 5, reapplied every frame once a release has happened.
            ball.GetComponent<Rigidbody2D>().velocity = new Vector2(Dir.x * 5, Dir.y * 5);
        }

	}



    public Vector3 GetMousePos()
    {
        Vector3 s = Camera.main.ScreenToWorldPoint(new Vector3(GameInput.mousePosition.x, GameInput.mousePosition.y, Mathf.Abs(Camera.main.transform.position.z)));

        Debug.Log(s);

        return s;

    }
    private bool flag;
    private Vector3 Dir;

    /*获得方向*/
    private void SetDir()
    {
        flag = false;
        // Points from the release point toward this object, so the ball moves away from where the
        // press ended.
        Dir = Vector3.Normalize(transform.position - GetMousePos());

        flag = true;
    }

    public Transform ball;
}
