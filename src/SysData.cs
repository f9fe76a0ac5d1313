/*
 * Holds a UISlider reference and an int sensitivity set in the inspector; no logic.
 */
using UnityEngine;

public class SysData : MonoBehaviour {

    public UISlider uS;
    public int sensitive;
}
