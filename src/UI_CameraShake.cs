/*
 * Registers with NotificationCenter under "CameraShake" for its whole lifetime. In the method of
 * that name, it replays the attached TweenPosition from the start to jolt the view.
 */
using UnityEngine;

public class UI_CameraShake : MonoBehaviour {

    void Start()
    {
        NotificationCenter.Instance.AddObserver(this, "CameraShake");
    }
    void OnDestroy()
    {
        NotificationCenter.Instance.RemoveObserver(this, "CameraShake");
    }

    void CameraShake()
    {
        var tweenPos = GetComponent<TweenPosition>();
        if (tweenPos != null)
        {
            tweenPos.enabled = true;
            tweenPos.PlayForward();
            tweenPos.ResetToBeginning();
            tweenPos.enabled = true;
        }

    }
}
