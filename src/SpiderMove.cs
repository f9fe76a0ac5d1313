using UnityEngine;

public class SpiderMove : MonoBehaviour {
	float x;
	public Transform cam;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Shows the device's current x-axis acceleration as a label on every GUI pass.
	/// </summary>
	void OnGUI ()
	{
		GUILayout.Label(Input.acceleration.x.ToString());
	}
}
