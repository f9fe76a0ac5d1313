/*
 * Logs the player's current height every frame, looking the player up through GameUlti each time.
 */
using UnityEngine;
using Doodle_Jump;

public class TestDJRide : MonoBehaviour
{
    Vector3 mePos;
	void Start ()
	{
	    
	}

	void Update () {
        mePos = GameUlti.GetMeInLevel().transform.position;
        Debug.Log(mePos.y);
	}
}
