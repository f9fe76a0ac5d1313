/*
 * Empty behaviour: its Start and Update do nothing.
 */
using UnityEngine;

public class RoadStage : MonoBehaviour {

	void  Start (){
	}
	
	void  Update (){
	}
}
