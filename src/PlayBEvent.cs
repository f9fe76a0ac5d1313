/*
 * OnClick stops the sun animation, waits 0.7 s, and then replaces the main menu with the chapter
 * menu and turns off the effect camera.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayBEvent : MonoBehaviour
{
    public GameObject EffCam;
    public UIPanel MainMenu;
    public UIPanel CapterMenu;
    public Animation sun;

    // Use this for initialization
    void Start()
    {

    }
    IEnumerator OnClick()
    {
        sun.enabled = false;

        // The chapter menu appears only after this wait. During the 0.7 s, both menus keep their
        // previous state.
        yield return new WaitForSeconds(0.7f);

        CapterMenu.gameObject.SetActive(true);
        MainMenu.gameObject.SetActive(false);

        EffCam.SetActive(false);
    }
}
