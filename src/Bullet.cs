/*
 * Launches the object along its own up axis at speed once in Start. On hitting an object tagged Me
 * or Broud, it spawns the optional effect and destroys itself.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

    public float speed;
    Rigidbody2D rb;
    Vector2 V2;
	public Transform eff;
	void  Start (){
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = rb.transform.up * speed;
	}

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Me" || col.gameObject.tag == "Broud")
        {
			if(eff != null){
				Instantiate(eff, transform.position, Quaternion.identity);
			}
            Destroy(gameObject);
        }

    }

  

}
