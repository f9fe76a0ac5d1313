// Stand-in for the NGUI toolkit's widgets and panel (UIWidget, UILabel, UISprite, UIPanel):
// they keep the state set on them and draw nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight
    }

    public float alpha = 1f;
    public int depth;
}

public class UILabel : UIWidget
{
    public string text;
}

public class UISprite : UIWidget
{
    public float fillAmount = 1f;
}

public class UIPanel : MonoBehaviour
{
    public Vector2 clipOffset;
}
