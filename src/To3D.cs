/*
 * On Start, passes its own GameObject to GameUlti.To3D, but only when the active scene is named
 * Main_level.
 */
using UnityEngine;

public class To3D : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        string sName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        if (sName.Equals("Main_level"))
        {
            GameUlti.To3D(new GameObject[] { gameObject });
        }
    }
}
