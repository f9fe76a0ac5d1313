/*
 * Shows a circular gauge over the player tied to the Me component's jj_ field, filled by JJOutNum
 * over JJOutMaxNum. It parks the gauge off screen when there is no level or the level is not
 * running. Update resolves the player in stages: one frame caches its transform, a later frame its
 * Me component, and only then does it position and fill the gauge. As in Start's one-second wait,
 * Update does nothing until myTr is set.
 */
using UnityEngine;

//更新子弹充电状态的可视化ui
public class JJTimeUI : MonoBehaviour
{
    // 主要是位置更新
    Me me_;
    Transform meTr;
    Transform myTr;
    Camera gameCam;
    Camera uiCam;

    public UISprite sprite_cirle;

    Vector3 offset = new Vector3(0, 0, 0);

    // Use this for initialization
    System.Collections.IEnumerator Start()
    {
        yield return new WaitForSeconds(1f);
        myTr = transform;
        gameCam = GameUlti.GetGameCam();
        uiCam = GameUlti.GetUICam();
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
            myTr.localPosition = new Vector3(1535, 0, 0);
            return;
        }

        if (LevelManager.Instance.gameState != GameConst.GameState.GameRuning)
        {
            myTr.localPosition = new Vector3(1535, 0, 0);
            return;
        }


        if (meTr == null)
        {
            GameObject go = GameUlti.GetMeInLevel();
            if (go)
            {
                meTr = go.transform;
            }
        }
        else if (me_ == null)
        {
            GameObject go = GameUlti.GetMeInLevel();
            if (go)
            {
                me_ = go.GetComponent<Me>();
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
        // The gauge shows only when jj_ is set, JJOutNum is non-zero and the static Me.touchedJJ
        // flag is true; otherwise it is parked at local x 1500.
        if (me_.jj_ != null && me_.JJOutNum != 0 && Me.touchedJJ)
        {
            Vector3 pos1 = gameCam.WorldToViewportPoint(meTr.position + offset);
            Vector3 pos2 = uiCam.ViewportToWorldPoint(pos1);
            myTr.position = pos2;
        }
        else
        {
            myTr.localPosition = new Vector3(1500, 0, 0);
        }
    }

    void SetRate()
    {
        if (me_.jj_ && sprite_cirle != null)
        {
            // The cast forces float division: for example, JJOutNum 3 over JJOutMaxNum 4 gives a
            // fill of 0.75 rather than integer 0.
            sprite_cirle.fillAmount = (float)me_.JJOutNum / me_.JJOutMaxNum;
        }
    }
}
