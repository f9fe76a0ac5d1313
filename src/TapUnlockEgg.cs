using UnityEngine;

/// <summary>
/// Start and Update have empty bodies, so this component has no effect at runtime.
/// </summary>
public class TapUnlockEgg : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
