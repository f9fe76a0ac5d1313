/*
 * After waitTime seconds, plays this object's AudioSource, but only if PlayerSystem.PlaySound is
 * true at that moment.
 */
using UnityEngine;
using System.Collections;

public class WaitAndPlaySound : MonoBehaviour {
    public float waitTime;
	// Use this for initialization
    IEnumerator Start()
    {
		yield return new WaitForSeconds(waitTime);
		if(PlayerSystem.PlaySound)
		{
			GetComponent<AudioSource>().Play();
		}
	}
  
}
