/*
 * Sets the sprite's direction in Start from the sign of its x position: scale 1.2, mirrored
 * horizontally when x is below 0.
 */
using UnityEngine;

public class SpritDir : MonoBehaviour {

	void  Start (){
		if(transform.position.x >= 0){
			transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		}else{
			transform.localScale = new Vector3(-1.2f, 1.2f, 1.2f);
		}
	}
}
