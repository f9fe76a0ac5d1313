/*
 * Scrolls the material's texture vertically by how far the root object "/MainCamGroup" moved since
 * the last physics step.
 */
using UnityEngine;

/// <summary>
/// uv移动的组建
/// 需要改变alpha值的，设置为true
/// 否则设置为false
/// </summary>
public class UVSwap : MonoBehaviour
{
    public float speed;
    public Transform Maincam;
    float LastMCamY;
    float DeltaY;
    float Uv_y;
    Material m;
    public bool changeAlpha = false;
    Color nowColor;
    public UVSwap()
    {
    }
    void Start()
    {
        Maincam = transform.Find("/MainCamGroup");
        LastMCamY = Maincam.transform.position.y;
        m = this.GetComponent<Renderer>().material;
        nowColor = Color.gray;
    }
    void FixedUpdate()
    {
        DeltaY = Maincam.transform.position.y - LastMCamY;
        LastMCamY = Maincam.position.y;
        // Example: speed 0.1 and a 2-unit camera rise add 0.2 to the offset; a still camera adds
        // nothing.
        Uv_y += DeltaY * speed;
        m.mainTextureOffset = new Vector2(m.mainTextureOffset.x, Uv_y);
        if (changeAlpha)
        {
            // Alpha follows the per-step camera movement, so the tint is transparent while the
            // camera is still.
            nowColor.a = DeltaY*0.5f;
            m.SetColor("_TintColor", nowColor);}
    }
}
