/*
 * Plays the named legacy Animation clip forward when DoIt is called, then plays it backward from
 * its end once 3 seconds pass without another DoIt. Each DoIt pushes that timer back, so repeated
 * calls keep the clip shown. A new forward play starts only when no reverse is pending and nothing
 * is playing.
 */
using UnityEngine;

public class ShowSprit : MonoBehaviour {

    public string animname;
    float lasttime;
    Animation anim;
    AnimationState animclip;
    bool isNeedRevertPlay;
    const float durtime = 3;
	// Use this for initialization
	void Start () {
        anim = GetComponent<Animation>();
        // Cached once; if the name does not match a clip, this is null, and Play and RevertPlay
        // log an error but still call anim.Play.
        animclip = anim[animname];
        anim.Stop();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // lasttime refreshes on every DoIt, so the reverse waits 3 s of scaled Time.time after the
        // last call.
        if (isNeedRevertPlay && lasttime + durtime < Time.time)
        {
            RevertPlay();
        }
	}
    public void DoIt()
    {
        if(anim==null)
        {
            anim = GetComponent<Animation>();
        }
        lasttime = Time.time;
        if (!isNeedRevertPlay && !anim.isPlaying)
        {
            Play();
        }
    }
    void Play()
    {
        Debug.Log("play:" + Time.time);
        isNeedRevertPlay = true;
        if (animclip != null)
        {
            animclip.speed = 1;
            animclip.time = 0;
        }
        else {
            Debug.LogError(gameObject.name + ".animclip is null");
        
        }
        anim.Play(animname);
    }
    void RevertPlay()
    {
        Debug.Log("re play:" + Time.time);
        isNeedRevertPlay = false;
        if (animclip != null)
        {
            animclip.speed = -1;
            // Negative speed starting from time = length runs the clip from its last frame back to
            // its first.
            animclip.time = animclip.length;
        }
        else
        {
            Debug.LogError(gameObject.name + ".animclip is null");

        }
        anim.Play(animname);
    }
}
