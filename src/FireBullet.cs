/*
 * Moves the object along its local up axis at v units per second. On hitting a Broud or Me object,
 * it destroys itself and spawns eff at its position.
 */
using UnityEngine;

public class FireBullet : MonoBehaviour {

	public float v;
	public Transform eff;
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(new Vector3(0, v * Time.deltaTime, 0));
	}

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Broud" || col.gameObject.tag == "Me")
        {
            Destroy(this.gameObject);
			Instantiate(eff, transform.position, Quaternion.identity);

        }
    }
}
