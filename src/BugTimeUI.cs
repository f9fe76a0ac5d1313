/*
 * Keeps a UI bar over the player while the Me component's isBug flag is set, and parks it at local
 * x 5000 otherwise. Update finds the Me object through GameUlti, re-fetching it whenever it is
 * missing or inactive. On later frames it positions the bar and fills it from bugdata.rate.
 */
using UnityEngine;

//更新me无敌状态的可视化ui
public class BugTimeUI : MonoBehaviour
{
    // 主要是位置更新
    Transform myTr;
    Me me_;
    Transform meTr_;
    GameObject meGo_;

    Camera gameCam;
    Camera uiCam;

    public UISprite sprite_bar;

    Vector3 offset = new Vector3(0, -1, 0);

    // Use this for initialization
    System.Collections.IEnumerator Start()
    {
        // During this one-second wait myTr stays null, so Update returns early until the cameras
        // are cached.
        yield return new WaitForSeconds(1f);
        myTr = transform;
        gameCam = GameUlti.GetGameCam();
        uiCam = GameUlti.GetUICam();
        if (sprite_bar == null)
        {
            sprite_bar = GetComponent<UISprite>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (myTr == null)
        {
            return;
        }


        if (LevelManager.Instance == null)
        {
            myTr.localPosition = new Vector3(5000, 0, 0);
            return;
        }

        if (LevelManager.Instance.gameState != GameConst.GameState.GameRuning)
        {
            myTr.localPosition = new Vector3(5000, 0, 0);
            return;
        }


        if (meGo_ == null || !meGo_.activeSelf)
        {
            meGo_ = GameUlti.GetMeInLevel();
            if (meGo_)
            {
                meTr_ = meGo_.transform;
                me_ = meGo_.GetComponent<Me>();
            }
        }
        else
        {
            SetPos();
            SetRate();
        }
    }

    void SetPos()
    {
        if (me_.isBug)
        {
            // The game camera maps world to viewport, then the UI camera maps viewport back to
            // world, placing the bar on the player's screen spot one unit below its position.
            Vector3 pos1 = gameCam.WorldToViewportPoint(meTr_.position + offset);
            Vector3 pos2 = uiCam.ViewportToWorldPoint(pos1);
            myTr.position = pos2;
        }
        else
        {
            myTr.localPosition = new Vector3(5000, 0, 0);
        }
    }

    void SetRate()
    {
        if (me_.isBug && sprite_bar != null)
        {
            sprite_bar.fillAmount = me_.bugdata.rate;
        }
    }
}
