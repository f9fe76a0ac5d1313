// Stand-in for the NGUI toolkit's UIScrollView and UICenterOnChild: the content moves by
// localPosition and the panel's clip offset follows, as in NGUI.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public UIWidget.Pivot contentPivot;
    public UICenterOnChild centerOnChild;
    public Vector2 dragAmount;

    /// <summary>
    /// Only stores x and y; NGUI's SetDragAmount also moves the content to that position.
    /// </summary>
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        dragAmount = new Vector2(x, y);
    }

    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.clipOffset -= (Vector2)relative;
        }
    }
}

public class UICenterOnChild : MonoBehaviour
{
    public void Recenter()
    {
        UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (sv == null || transform.childCount == 0)
        {
            return;
        }
        Transform svTr = sv.transform;
        // The view centre in the scroll view's local space.
        UIPanel panel = sv.GetComponent<UIPanel>();
        float centre = panel != null ? panel.clipOffset.x : -svTr.localPosition.x;

        float nearestX = 0f;
        float nearestDist = float.MaxValue;
        for (int i = 0; i < transform.childCount; i++)
        {
            float x = 0f;
            for (Transform t = transform.GetChild(i); t != null && t != svTr; t = t.parent)
            {
                x += t.localPosition.x;
            }
            float dist = Mathf.Abs(x - centre);
            if (dist < nearestDist)
            {
                nearestDist = dist;
                nearestX = x;
            }
        }
        // Jumps there at once, where NGUI's UICenterOnChild springs the panel over time.
        sv.MoveRelative(new Vector3(centre - nearestX, 0f, 0f));
    }
}
