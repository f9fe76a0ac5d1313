/*
 * A lazily built confirm dialog: the first call creates a GameObject under "UI Root" with a label
 * and two child buttons, whose clicks are wired through UIEventListener. Callers run Init to set
 * the text, the onSure action and whether cancel shows, then Show. Either button hides the dialog,
 * and only sure runs the action.
 */
using System;
using UnityEngine;

/// <summary>
/// The confirm dialog: its sure button runs onSure; the cancel button shows when asked for.
/// </summary>
public class UIAreSure : MonoBehaviour
{
    private static UIAreSure _instance;
    public UILabel label;
    public GameObject sureButton;
    public GameObject cancelButton;
    Action onSure;

    public static UIAreSure GetOrCreateIntance()
    {
        // OnDestroy clears _instance, so a destroyed dialog is built again on the next call.
        if (_instance == null)
        {
            GameObject go = new GameObject("UIAreSure");
            go.transform.parent = GameObject.Find("UI Root").transform;
            _instance = go.AddComponent<UIAreSure>();
            _instance.label = go.AddComponent<UILabel>();
            _instance.sureButton = new GameObject("sure");
            _instance.sureButton.transform.parent = go.transform;
            _instance.cancelButton = new GameObject("cancel");
            _instance.cancelButton.transform.parent = go.transform;
            UIEventListener.Get(_instance.sureButton).onClick += _instance.OnClickSure;
            UIEventListener.Get(_instance.cancelButton).onClick += _instance.OnClickCancel;
        }
        return _instance;
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Init(string text, Action onSure, bool showCancel)
    {
        label.text = text;
        this.onSure = onSure;
        cancelButton.SetActive(showCancel);
    }

    void OnClickSure(GameObject go)
    {
        // The dialog is hidden before onSure runs, so an onSure that calls Init and Show again
        // leaves the dialog visible.
        gameObject.SetActive(false);
        if (onSure != null)
        {
            onSure();
        }
    }

    void OnClickCancel(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
