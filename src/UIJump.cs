using UnityEngine;

/// <summary>
/// The dash button: IsCongci is true while the dash lasts.
/// </summary>
public class UIJump : MonoBehaviour
{
    public static bool IsCongci;
    public float congciTime = 1;

    void OnClick()
    {
        IsCongci = true;
        CancelInvoke("EndCongci");
        Invoke("EndCongci", congciTime);
    }

    void EndCongci()
    {
        IsCongci = false;
    }

    void OnDestroy()
    {
        IsCongci = false;
    }
}
