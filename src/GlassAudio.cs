/*
 * Plays its AudioSource at a random volume up to 0.8 whenever a Me-tagged object hits it.
 */
using UnityEngine;

public class GlassAudio : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	void OnCollisionEnter2D(Collision2D col) {
		if(col.gameObject.tag =="Me") {
			this.gameObject.GetComponent<AudioSource>().volume = UnityEngine.Random.Range(0f,0.8f);
			this.gameObject.GetComponent<AudioSource>().Play();
		}
	}
}
