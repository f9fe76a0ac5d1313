// Stand-in for the NGUI toolkit's input and helper components (UIEventListener, UIPlayAnimation,
// UIButton, UIRoot, UISlider, TypewriterEffect).
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    /// <summary>
    /// Only onClick is kept; NGUI's UIEventListener also offers delegates such as onPress, onHover
    /// and onDrag.
    /// </summary>
    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }

    void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }
}

public class UIPlayAnimation : MonoBehaviour
{
    public Animation target;
    public string clipName;

    public void PlayForward()
    {
        Animation anim = target != null ? target : GetComponent<Animation>();
        if (anim != null)
        {
            anim.Play(clipName);
        }
    }
}

public class UIButton : MonoBehaviour
{
}

public class UIRoot : MonoBehaviour
{
}

public class UISlider : MonoBehaviour
{
}

public class TypewriterEffect : MonoBehaviour
{
}
