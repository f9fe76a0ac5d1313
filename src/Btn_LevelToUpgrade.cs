/*
 * Forwards a click on this object to LevelManager.Instance.Mainmenu_Upgrade.
 */
using UnityEngine;

public class Btn_LevelToUpgrade : MonoBehaviour
{
    void OnClick()
    {
        LevelManager.Instance.Mainmenu_Upgrade();
    }
}
