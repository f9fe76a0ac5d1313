/*
 * On click, asks the RootAnims singleton to play every entry named animName, and does nothing when
 * the singleton is absent or the name is empty.
 */
using UnityEngine;

public class CallRootAnim : MonoBehaviour {
    public string animName;
    public void OnClick()
    {
        CallAnim();
    }
	
    public void CallAnim()
    {
        if (RootAnims.Instance != null && !string.IsNullOrEmpty(animName))
        {
            RootAnims.Instance.PlayAnim(animName);
        }
    }
}
