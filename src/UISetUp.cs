/*
 * Runs the settings panel. GetOrCreateInstance instantiates the "SetUp" prefab once under the "UI
 * Root" object. Start syncs the sound icons with AudioListener.volume and hooks up the sound and
 * back buttons. The back button plays an exit animation before destroying the panel. The sound
 * toggle mutes all audio through the global listener volume and records the choice in PlayerPrefs.
 */
using UnityEngine;
using System;
public class UISetUp : MonoBehaviour {

    public GameObject soundOn;
    public GameObject soundOff;
    private static UISetUp _instance;
    public Action onClickBack;
    public GameObject soundbutton;
    public GameObject backbutton;
    public UILabel label_sound;
    public static UISetUp GetInstance()
    {
        return _instance;
    }
    public static UISetUp GetOrCreateInstance()
    {
        if (_instance == null)
        {
            GameObject setUp = Resources.Load<GameObject>("SetUp");
            if (setUp)
            {
                GameObject go = Instantiate<GameObject>(setUp);
                GameObject root = GameObject.Find("UI Root");
                go.transform.parent = root.transform;
                go.transform.localScale = Vector3.one;

                if (go)
                {
                    _instance = go.GetComponent<UISetUp>();
                }

                //这个层级改为，当前ui层
                if (Application.loadedLevelName.Equals("Main_level") == false)
                {
                    // Outside the Main_level scene, the panel takes the root's layer and is scaled
                    // 1.5 and centered; in Main_level it keeps its prefab layer and unit scale.
                    NGUITools.SetLayer(go, root.layer);
                    go.transform.localScale = new Vector3(1.5f,1.5f,0);
                    go.transform.localPosition = Vector3.zero;
                }
            }
            else {
                Debug.LogError("没有在resoures里面找到prefab SetUp");
            }
        }

        return GetInstance();
    }

    #region  声音按钮被点击
    void Start()
    {
        // The icons reflect the listener volume, not the saved "audioOffOn" value, so they match
        // whatever volume is active when the panel opens.
        if (AudioListener.volume == 0f)
        {
            soundOn.SetActive(false);
            soundOff.SetActive(true);

        }
        else {
            soundOn.SetActive(true);
            soundOff.SetActive(false);
        }

        if (soundbutton)
        {
            UIEventListener.Get(soundbutton).onClick += OnClickSound;
        }
        else
        {
            Debug.LogError("请指派声音按钮");
        }

        if (backbutton)
        {
            UIEventListener.Get(backbutton).onClick += OnClickBack;
        }
        else
        {
            Debug.LogError("请指派返回按钮");
        }

        RefreshSetBtnSoundLable();
    }


    void OnClickBack(GameObject go)
    {
        Animation thisAni = GetComponent<Animation>();
        if (thisAni==null) {
            Debug.LogError("SetUp界面上应该有一个animation组建");
        }
        else
        {
            string outName = "UpgradeOut";
            AnimationState anis =thisAni[outName];
            thisAni.Play(outName);
            // Destroying after the clip's length lets "UpgradeOut" play to its end; the lookup
            // relies on a clip of that name being on the Animation component.
            Destroy(this.gameObject,anis.length);
        }

        if (onClickBack != null) {
            onClickBack();
        }
    }
    void OnClickSound(GameObject go) {
        // Toggles between volume 1 and 0; "audioOffOn" stores 1 for muted and 0 for sound on.
        if (AudioListener.volume == 0f) 
        {
                soundOn.SetActive(true);
                soundOff.SetActive(false);
            AudioListener.volume=1;
             PlayerPrefs.SetInt("audioOffOn",0);
        }
        else
        {
                soundOn.SetActive(false);
                soundOff.SetActive(true);
            AudioListener.volume=0;
                PlayerPrefs.SetInt("audioOffOn", 1);
        }
    }
    #endregion

    //设置界面的打击音乐效果
    void RefreshSetBtnSoundLable()
    {
        if (label_sound != null)
        {
            // The text is the reverse of PlayerSystem.PlaySound. OnClickSound does not change that
            // flag, so this label is set only once, in Start.
            label_sound.text = PlayerSystem.PlaySound ? "OFF" : "ON";
        }
    }
    public void Btn_Restore() {
        Debug.Log("当点击了Restore");
        PlayerSystem.Instance.iap.RestoreTransaction();
    }

}
