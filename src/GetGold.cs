/*
 * Sets its trigger circle's radius to the current character's magnet value, and makes any entering
 * Enemy-tagged T_FollowMe start following.
 */
using UnityEngine;

public class GetGold : MonoBehaviour {
	private CircleCollider2D C2d;
	void Start () {
		C2d =transform.GetComponent<CircleCollider2D>();
		if(C2d!=null){
			C2d.radius = PlayerSystem.Instance.curCharacter.magnet;
        }else {
			Debug.LogError(gameObject.name +".C2d is null");
		}
	}
	
	void OnTriggerEnter2D(Collider2D coll) {
		if(coll.tag =="Enemy") {
			T_FollowMe fm = coll.GetComponent<T_FollowMe>();
			if(fm!=null){
				fm.isFollow = true;
			}
		}
	}
}
