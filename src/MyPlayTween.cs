/*
 * Restarts the assigned tween from its beginning whenever the object is enabled.
 */
using UnityEngine;

/// <summary>
/// 每次开启时，都播放tween的gameobject
/// </summary>
public class MyPlayTween : MonoBehaviour {

    public UITweener tween;
    void OnEnable()
    {
        if (tween == null)
            return;
        tween.Play(true);
        tween.ResetToBeginning();
    }
}
