/*
 * Scene singleton holding named UIPlayAnimation entries that other code plays by name through
 * Instance.PlayAnim. Only the first instance to wake registers itself, and it clears the static
 * only when that same object is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

public class RootAnims : MonoBehaviour
{
    private static RootAnims instance_;
    /// <summary>
    /// 直接调用的动画。
    /// </summary>
    public List<RootAnimData> anims = new List<RootAnimData>();
    public static RootAnims Instance
    {
        get
        {
            return instance_;
        }
    }

    // Use this for initialization
    void Awake()
    {
        if (instance_ == null)
        {
            instance_ = this;
        }
    }
    void OnDestroy()
    {
        if (instance_ == this)
        {
            instance_ = null;
        }
    }
    /// <summary>
    /// Plays forward every entry whose name matches, so duplicates all play; null entries are
    /// skipped and an unknown name does nothing.
    /// </summary>
    public void PlayAnim(string animName)
    {
        for (int i = 0; i < anims.Count; ++i)
        {
            if (anims[i] != null && anims[i].animName == animName)
            {
                anims[i].animComp.PlayForward();
            }
        }
    }
}

/// <summary>
/// Serializable so the entries can be edited in the inspector list.
/// </summary>
[System.Serializable]
public class RootAnimData
{
    public string animName;
    public UIPlayAnimation animComp;
}
