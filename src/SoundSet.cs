using UnityEngine;

public class SoundSet : MonoBehaviour {
    private AudioListener AL;
	// Use this for initialization
	void Start () {
        // Caches this GameObject's AudioListener, which is null if none is attached.
        AL = GetComponent<AudioListener>();
    }
}
