/*
 * Moves the player between three lanes on the x axis, indexed -1, 0 and 1, in response to the A
 * and D keys or a horizontal swipe. Each move starts a coroutine that slides the object one lane
 * width and then snaps x to the lane's exact position. isMoving blocks new moves until the
 * coroutine finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class PlayerMove : MonoBehaviour {

    Vector3 touchPos;
    bool isMoving;
    [HideInInspector]
    public int currentRoad;
    public float moveSpeed = 3;
    public float roadWidth = 1.6f;
    float minWidht;
    void Awake() {
        // Swipe threshold is a fifth of the screen width, computed with integer division, e.g.
        // 1080 pixels gives 216.
        minWidht = Screen.width/5;
    }
    IEnumerator MoveV(Vector3 dir) {
        float sum = 0;
        // Moves until the summed distance reaches roadWidth; the last frame can overshoot, which
        // the snap after the loop corrects.
        while (sum < roadWidth)
        {
            sum += Time.deltaTime*moveSpeed;
            transform.position += dir * Time.deltaTime*moveSpeed;
            yield return null;
        }
        isMoving = false;
        transform.position = new Vector3(currentRoad * roadWidth, transform.position.y, transform.position.z);
    }

    void MoveLeft() {
        if (isMoving)
            return;
        // From lane 0 a move left is allowed and reaches -1; from -1 it is refused. MoveRight
        // mirrors this at lane 1.
        if (currentRoad < 0)
            return;
        currentRoad--;
        isMoving = true;
        StartCoroutine(MoveV(Vector3.left));
    }
    void MoveRight() {
        if (isMoving)
            return;
        if (currentRoad > 0)
            return;
        currentRoad++;
        isMoving = true;
        StartCoroutine(MoveV(Vector3.right));
    }
    void MoveDown() {

    }
    void Update () {
        if (Input.GetKeyDown("a")) {
            MoveLeft();
        }
        
        if (Input.GetKeyDown("d")) {
            MoveRight();
        }

        if (GameInput.GetMouseButtonDown(0)) {
            touchPos = GameInput.mousePosition;
        }
        if (Input.GetMouseButtonUp(0)) {
            float dx = GameInput.mousePosition.x - touchPos.x;
            float dy = GameInput.mousePosition.y - touchPos.y;
            // Only a drag that is more horizontal than vertical and longer than the threshold
            // counts; the sign of dx picks the direction.
            if (Mathf.Abs(dx) > Mathf.Abs(dy)&& Mathf.Abs(dx)>minWidht) {
                if (dx < 0) {
                    MoveLeft();
                }
                else {
                    MoveRight();
                }
            }
        }

    }

}
