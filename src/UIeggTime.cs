/*
 * Shows TiliManager's remaining recovery time as minutes and seconds, creating the manager if it
 * does not exist yet.
 */
using UnityEngine;


/// <summary>
/// 显示倒计时的组建；
/// </summary>
public class UIeggTime : MonoBehaviour
{
    public UILabel label_fen;
    public UILabel label_miao;
    // Update is called once per frame
    void Update()
    {
        //未确保加载完毕UI
        if (TiliManager.Instance == null)
        {
            TiliManager.CreateInstance();
        }
        // Example: 125 seconds gives "2" minutes and "05" seconds, since the D2 format pads to two
        // digits.
        if (label_fen!=null)
            label_fen.text = (TiliManager.Instance.recoveryRemainTime / 60).ToString();
        if (label_miao)
            label_miao.text = (TiliManager.Instance.recoveryRemainTime % 60).ToString("D2");
    }
}
