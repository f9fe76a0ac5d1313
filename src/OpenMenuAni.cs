/*
 * Animates the main menu in each time it is enabled. After 0.05 s, Open either jumps the menu
 * straight to its final pose, possibly starting a character tutorial, or simply enables the
 * animation. Start hides the gameCenter child and fills the endless unlock tip label.
 */
using UnityEngine;

public class OpenMenuAni : MonoBehaviour
{
    public GameObject unlock;

    bool isGetRef = false;
    UILabel label_unlockEndlessTip;
    void GetRef()
    {
        if (isGetRef)
            return;
        // The flag is set before the lookup, so the lookup is attempted only once even when it
        // finds nothing.
        isGetRef = true;
        UI_Link ul = GetComponent<UI_Link>();
        ul.TryGet<UILabel>("endless_unlockTip", ref label_unlockEndlessTip);
    }

    void OnEnable()
    {

        Invoke("Open", 0.05f);
    }

    static System.Action he;
    void Open()
    {
        Animation ani = GetComponent<Animation>();


        if (Global.needShowLevelModel)
        {
            // The flag is consumed, so only the first enable after a request skips the animation.
            Global.needShowLevelModel = false;
            ani.playAutomatically = false;
            ani.enabled = true;
            AnimationState state = ani["mainmenumoveIn_S_E"];
            // Starting at the clip's length shows its end pose at once instead of playing the
            // move-in.
            state.time = state.length;
            ani.Play("mainmenumoveIn_S_E");
            if (Data_record.Instance.NeedTipClickCharacter)
            {
                TeachCharacterUnlock2.CreateInstance();
                // Clicking the tutorial sends OnClick to the upgrade button, clears the need-tip
                // flag, and destroys the tutorial object.
                TeachCharacterUnlock2.Instance.clickDO += () =>
                    {
                        GameObject go = GameObject.Find("/UI Root/MainMenu/home/upgrade");
                        go.SendMessage("OnClick");
                        Data_record.Instance.NeedTipClickCharacter = false;
                        Destroy(TeachCharacterUnlock2.Instance.gameObject);
                    };
            }

            if (RootAnims.Instance != null)
            {
                RootAnims.Instance.PlayAnim("Gold");
            }
        }
        else
        {
            ani.enabled = true;
        }
    }

    // Use this for initialization
    void Start()
    {
        GameCenterEnable();
        GetRef();
        string unlockLevel = "L5";
        // "L5" becomes "5", so the label reads "pass day 5".
        unlockLevel = unlockLevel.Substring(1);
        label_unlockEndlessTip.text = "pass day " + unlockLevel;

    }
    void GameCenterEnable()
    {
        // Find throws if there is no direct child named gameCenter.
        transform.Find("gameCenter").gameObject.SetActive(false);

    }
}
