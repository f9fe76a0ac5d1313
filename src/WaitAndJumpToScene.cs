/*
 * Survives scene loads through DontDestroyOnLoad, then after waitTime seconds of scaled time loads
 * sceneName with Application.LoadLevel.
 */
using UnityEngine;
using System.Collections;

public class WaitAndJumpToScene : MonoBehaviour {
    public float waitTime;
    public string sceneName;
    void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }
    // Use this for initialization
    IEnumerator Start () {
        yield return new WaitForSeconds(waitTime);
        Application.LoadLevel(sceneName);
    }
}
