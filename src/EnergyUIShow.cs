using UnityEngine;

/// <summary>
/// Keeps the UIEnegry beside it refreshed while a GameCenter exists.
/// </summary>
public class EnergyUIShow : MonoBehaviour
{
    UIEnegry ui_;

    void Update()
    {
        if (GameCenter.instance == null)
        {
            return;
        }
        if (ui_ == null)
        {
            ui_ = GetComponent<UIEnegry>();
        }
        ui_.Refresh();
    }
}
