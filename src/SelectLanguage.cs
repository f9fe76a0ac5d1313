using UnityEngine;

/// <summary>
/// Has only an empty Update, so attaching it changes nothing.
/// </summary>
public class SelectLanguage : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        
	}
}
