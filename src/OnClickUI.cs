/*
 * On click, sets the assigned UISprite's depth to the inspector value.
 */
using UnityEngine;

public class OnClickUI : MonoBehaviour
{

    public UISprite SP;
    public int depth;
    void OnClick()
    {
        SP.depth = depth;
    }
}
