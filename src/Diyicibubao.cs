/*
 * On the very first run, records the diyici PlayerPrefs key and hides this object; later runs
 * leave it shown.
 */
using UnityEngine;

public class Diyicibubao : MonoBehaviour {

    // Use this for initialization
    void Start () {
        if (!PlayerPrefs.HasKey("diyici"))
        {
            PlayerPrefs.SetInt("diyici", 1);
            gameObject.SetActive(false);
        }
	}
}
