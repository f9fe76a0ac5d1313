using UnityEngine;

public class UI_Link : MonoBehaviour
{
    /// <summary>
    /// Sets value to the T of the descendant of that name; false when there is none.
    /// </summary>
    public bool TryGet<T>(string name, ref T value) where T : Component
    {
        foreach (Transform t in GetComponentsInChildren<Transform>(true))
        {
            T found = t.name == name ? t.GetComponent<T>() : null;
            if (found != null)
            {
                value = found;
                return true;
            }
        }
        return false;
    }
}
