/*
 * Checks trigger entries for the Me tag but takes no action.
 */
using UnityEngine;

public class TrigerDaojuTeach : MonoBehaviour {

	void  OnTriggerEnter2D ( Collider2D  coll  ){

		if(coll.gameObject.tag == "Me"){
		
		
		}
	}
}
