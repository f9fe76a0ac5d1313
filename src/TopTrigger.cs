/*
 * Fires the TopPress trigger on animator when a Broud-tagged collider enters.
 */
using UnityEngine;

public class TopTrigger : MonoBehaviour {
public Animator animator;
	void  OnTriggerEnter2D ( Collider2D  coll ){
		if(coll.gameObject.tag == "Broud"){
			animator.SetTrigger("TopPress");
		}
	}
}
