/*
 * Hides its own GameObject as soon as Start runs.
 */
using UnityEngine;

public class SetActiveFalse : MonoBehaviour 
{
	void Start () 
	{
		gameObject.SetActive(false);
	}
}
