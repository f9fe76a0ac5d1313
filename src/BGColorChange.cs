/*
 * Copies this object's SpriteRenderer colour into the static nowColor every frame; it fetches the
 * renderer lazily and skips frames where there is none.
 */
using UnityEngine;

public class BGColorChange : MonoBehaviour
{
    /// <summary>
    /// The background's current colour.
    /// </summary>
    public static Color nowColor = Color.white;
    SpriteRenderer sr_;

    void Update()
    {
        if (sr_ == null)
        {
            sr_ = GetComponent<SpriteRenderer>();
        }
        if (sr_ != null)
        {
            nowColor = sr_.color;
        }
    }
}
