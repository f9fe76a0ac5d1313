using System;
using UnityEngine;

/// <summary>
/// The tip that points at the character button; its click runs clickDO.
/// </summary>
public class TeachCharacterUnlock2 : MonoBehaviour
{
    public static TeachCharacterUnlock2 Instance { get; private set; }
    public Action clickDO;

    public static void CreateInstance()
    {
        GameObject go = new GameObject("TeachCharacterUnlock2");
        go.transform.parent = GameObject.Find("UI Root").transform;
        Instance = go.AddComponent<TeachCharacterUnlock2>();
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    void OnClick()
    {
        if (clickDO != null)
        {
            clickDO();
        }
    }
}
