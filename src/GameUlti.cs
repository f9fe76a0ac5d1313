using UnityEngine;

public static class GameUlti
{
    public static Camera GetGameCam()
    {
        return GRM.instance.gameCam;
    }

    public static Camera GetUICam()
    {
        return GRM.instance.uiCam;
    }

    /// <summary>
    /// The player's GameObject, or null when there is none.
    /// </summary>
    public static GameObject GetMeInLevel()
    {
        Me me = Object.FindObjectOfType<Me>();
        return me != null ? me.gameObject : null;
    }

    public static void TrySetActive(this GameObject go, bool active)
    {
        if (go != null && go.activeSelf != active)
        {
            go.SetActive(active);
        }
    }

    /// <summary>
    /// While the tip is wanted, index is the newly unlocked character.
    /// </summary>
    public static bool HasCUpgrateTip(ref int index)
    {
        if (Data_record.Instance.NeedTipClickCharacter)
        {
            index = Data_record.Instance.unLockCharacterID;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Moves each tree onto the layer of Main_level's Eff Camera.
    /// </summary>
    public static void To3D(GameObject[] gos)
    {
        Transform effCam = MainLevelManager.Instance.transform.Find("Eff Camera");
        for (int i = 0; i < gos.Length; i++)
        {
            NGUITools.SetLayer(gos[i], effCam.gameObject.layer);
        }
    }
}
