/*
 * Empty behaviour: its Start and Update do nothing.
 */
using UnityEngine;

public class openJiangLi : MonoBehaviour {

	void  Start (){
	}
	
	void  Update (){
	}
}
