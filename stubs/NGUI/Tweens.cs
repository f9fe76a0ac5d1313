// Stand-in for the NGUI toolkit's tweens (UITweener, TweenPosition, TweenScale, TweenVolume):
// the factor runs from 0 to 1 (or back) over duration seconds, then the tween disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public AnimationCurve animationCurve;
    public bool ignoreTimeScale = true;
    public float tweenFactor;

    bool forward = true;

    public void Play(bool forward = true)
    {
        this.forward = forward;
        enabled = true;
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    public void ResetToBeginning()
    {
        tweenFactor = forward ? 0f : 1f;
        Sample(tweenFactor);
    }

    /// <summary>
    /// Runs a single pass: unlike NGUI's UITweener, there is no delay, no Loop or PingPong style
    /// and no onFinished callback.
    /// </summary>
    void Update()
    {
        float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        float step = duration > 0f ? delta / duration : 1f;
        tweenFactor += forward ? step : -step;
        bool finished = false;
        if (forward && tweenFactor >= 1f)
        {
            tweenFactor = 1f;
            finished = true;
        }
        else if (!forward && tweenFactor <= 0f)
        {
            tweenFactor = 0f;
            finished = true;
        }
        Sample(tweenFactor);
        if (finished)
        {
            enabled = false;
        }
    }

    void Sample(float factor)
    {
        OnUpdate(animationCurve != null ? animationCurve.Evaluate(factor) : factor);
    }

    protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localPosition = from * (1f - factor) + to * factor;
    }

    /// <summary>
    /// With a duration of 0 the object reaches pos only on the next Update, where NGUI's Begin
    /// samples the end at once and disables the tween.
    /// </summary>
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = go.GetComponent<TweenPosition>();
        if (comp == null)
        {
            comp = go.AddComponent<TweenPosition>();
        }
        comp.from = go.transform.localPosition;
        comp.to = pos;
        comp.duration = duration;
        comp.Play(true);
        comp.ResetToBeginning();
        return comp;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localScale = from * (1f - factor) + to * factor;
    }
}

public class TweenVolume : UITweener
{
    public float from;
    public float to;

    protected override void OnUpdate(float factor)
    {
        AudioSource source = GetComponent<AudioSource>();
        if (source != null)
        {
            source.volume = from * (1f - factor) + to * factor;
        }
    }
}
