using UnityEngine;

/// <summary>
/// Start has no body, so this component changes no state.
/// </summary>
public class SpriderNear : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
}
