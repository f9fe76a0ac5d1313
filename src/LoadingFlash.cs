/*
 * Empty behaviour: its Start and Update do nothing.
 */
using UnityEngine;

public class LoadingFlash : MonoBehaviour {

	void  Start (){
	}
	
	void  Update (){
	}
}
