using UnityEngine;

public class DontDestroy : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Keeps this GameObject alive when later scenes load.
        DontDestroyOnLoad(transform.gameObject);
       
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
