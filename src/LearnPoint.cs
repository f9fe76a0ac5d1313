/*
 * Runs a one-time tutorial sequence when the player enters this trigger or Event is called.
 * Trigger stores a PlayerPrefs key built from the object's name, so each point fires once per
 * save. It then raises GameCenter's isLearn flag, posts a "learn" notification and starts the
 * first tip in nextPoint. Update keeps the current tip pinned over this object through the UI
 * camera and steps through the tips on clicks until the last one closes.
 */
using UnityEngine;
using System.Collections;

public class LearnPoint : MonoBehaviour
{
    Transform ShowPoint;
    public Transform[] nextPoint;
    bool isColl;
    float nowTime;
    int nowTipNum;
    bool startIn;
    // Use this for initialization
    void Start()
    {
        ShowPoint = transform;
        isColl = false;
        nowTipNum = 1;
        startIn = true;
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Me")
        {
            Trigger();
        }
    }

    void Event(int i)
    {
        Trigger();
    }

    void Trigger()
    {
        string name = gameObject.name;
        string Key = "learn" + name;
        // The key survives restarts, so an already-seen name does nothing, and no notification is
        // posted.
        if (PlayerPrefs.HasKey(Key))
        {
            return;
        }
        PlayerPrefs.SetInt(Key, 1);

        GameCenter.instance.isLearn = true;

        Hashtable ht = new Hashtable();
        ht.Add("name", name);
        NotificationCenter.Instance.PostNotification(this, "learn", ht);

        if (nextPoint[0] != null)
        {
            nextPoint[0].Find("anm").GetComponent<TweenScale>().ResetToBeginning();
            nextPoint[0].Find("anm").GetComponent<TweenScale>().Play();
            GameSpeed.otherTimeScale = 0.3f;
            ShowPoint.parent.GetComponent<AudioSource>().Play();
            isColl = true;
        }
    }

    void Update()
    {
        if (isColl)
        {
            if (startIn)
            {
                nowTime = Time.realtimeSinceStartup;
                startIn = false;
            }
            Vector3 vec = GRM.instance.gameCam.WorldToScreenPoint(ShowPoint.position);
            nextPoint[nowTipNum - 1].transform.position = GRM.instance.uiCam.ScreenToWorldPoint(vec);

            Transform tr = nextPoint[nowTipNum - 1].Find("anm/Arrow/BG/Ds");
            if (tr != null)
            {
                tr.GetComponent<TypewriterEffect>().enabled = true;
            }
            else
            {
                Debug.LogError("没找到");
            }

 

            // Real time keeps the one-second guard independent of the slowed game speed. nowTime
            // is taken only on the first active frame, so later tips advance on any click without
            // waiting.
            if ((Time.realtimeSinceStartup - nowTime > 1f) && GameInput.GetMouseButtonDown(0))
            {
                // With three tips, clicks move nowTipNum from 1 to 2 to 3. A click on tip 3
                // matches Length, which ends the sequence and shrinks the tip; the next branch is
                // skipped because 3 is not below 3.
                if (nowTipNum == nextPoint.Length)
                {
                    enabled = false;
                    isColl = false;
                    GameCenter.instance.isLearn = false;
                    GameSpeed.otherTimeScale = 0.4f;
                    nextPoint[nowTipNum - 1].Find("anm").GetComponent<TweenScale>().PlayReverse();
                }
                if (nowTipNum < nextPoint.Length)
                {
                    nextPoint[nowTipNum - 1].gameObject.SetActive(false);
                    nextPoint[nowTipNum].transform.position = GRM.instance.uiCam.ScreenToWorldPoint(vec);
                    nextPoint[nowTipNum].Find("anm").GetComponent<TweenScale>().ResetToBeginning();
                    nextPoint[nowTipNum].Find("anm").GetComponent<TweenScale>().Play();
                    nowTipNum++;
                }

            }

        }
    }

    /// <summary>
    /// Hides the first tip object.
    /// </summary>
    void OpenNextTip()
    {
        nextPoint[0].gameObject.SetActive(false);
    }
}
