/*
 * Creates a single notice box under "UI Root" with its own UILabel, and RefreshUI replaces the
 * label's text.
 */
using UnityEngine;

/// <summary>
/// The notice box.
/// </summary>
public class UITishi : MonoBehaviour
{
    public static UITishi Instance { get; private set; }
    public UILabel label;

    public static void CreateInstance()
    {
        // A second call keeps the existing box and its text.
        if (Instance != null)
        {
            return;
        }
        GameObject go = new GameObject("UITishi");
        go.transform.parent = GameObject.Find("UI Root").transform;
        Instance = go.AddComponent<UITishi>();
        Instance.label = go.AddComponent<UILabel>();
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public void RefreshUI(string text)
    {
        label.text = text;
    }
}
