/*
 * Shows target only while TiliManager reports a current value of zero, checking every frame.
 */
using UnityEngine;
using Doodle_Jump;

public class ShowNoTiliTalk : MonoBehaviour
{
    public GameObject target;
    void Update()
    {
        if (TiliManager.Instance != null)
        {
            target.TrySetActive(TiliManager.Instance.CurTili == 0);
        }
    }
}
