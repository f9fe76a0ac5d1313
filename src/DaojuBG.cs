/*
 * Holds two Transform references set in the inspector and has no behaviour of its own.
 */
using UnityEngine;

public class DaojuBG : MonoBehaviour {

    public Transform BG1;
    public Transform canUse;

}
