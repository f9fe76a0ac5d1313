/*
 * Publishes the level's game camera, UI camera and ui_jingdu through the static instance, which is
 * cleared on destroy only if it still points here.
 */
using UnityEngine;

/// <summary>
/// The level's shared references.
/// </summary>
public class GRM : MonoBehaviour
{
    public static GRM instance;

    public Camera gameCam;
    public Camera uiCam;
    public Transform ui_jingdu;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}
