/*
 * Holds an isClasical inspector flag; its OnClick handler performs no action.
 */
using UnityEngine;

/// <summary>
/// UI。绑定永恒层按钮，经典派按钮
/// </summary>
public class UIBtn_ClickEndless : MonoBehaviour
{
    public bool isClasical;

    public void OnClick()
    {
    }
}
