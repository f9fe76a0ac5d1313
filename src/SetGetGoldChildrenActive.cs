/*
 * Each time it is enabled, hides one inspector-set group chosen by LevelManager.levelType:
 * gos_normalLevelClose for type 0 and gos_clasicClose for type 1. It only ever deactivates; other
 * types, a missing LevelManager or null array entries change nothing.
 */
using UnityEngine;

public class SetGetGoldChildrenActive : MonoBehaviour {

    public GameObject[] gos_normalLevelClose;
    public GameObject[] gos_clasicClose;

    void OnEnable()
    {
        SetActive2();
    }
	
    [ContextMenu("test dis active")]
    public void SetActive2()
    {
        if (LevelManager.Instance == null)
        {
            return;
        }
        int type = LevelManager.Instance.levelType;
        if (type == 0)
        {
            for (int i = 0; i < gos_normalLevelClose.Length; ++i)
            {
                GameObject go = gos_normalLevelClose[i];
                if (go)
                {
                    go.SetActive(false);
                }
            }
        }
        else if (type == 1)
        {
            for (int i = 0; i < gos_clasicClose.Length; ++i)
            {
                GameObject go = gos_clasicClose[i];
                if (go)
                {
                    go.SetActive(false);
                }
            }
        }
    }
}
