/*
 * Wajss starts the Wajs coroutine by name, which waits waitTime seconds of scaled time and then
 * loads sceneName; this class never starts it on its own.
 */
using UnityEngine;
using System.Collections;

public class WaitJumpScene : MonoBehaviour {
    public float waitTime;
    public string sceneName;
    /// <summary>
    /// 协同调用不成功时候调用
    /// </summary>
    public void Wajss()
    {
        StartCoroutine("Wajs");
    }
    public IEnumerator Wajs()
    {
        yield return new WaitForSeconds(waitTime);
        Application.LoadLevel(sceneName);
    }
}
