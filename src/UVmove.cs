/*
 * Moves the texture's vertical offset by speed every physics step, so at the default 0.02 s step a
 * speed of 0.01 gives 0.5 per second.
 */
using UnityEngine;
public class UVmove : MonoBehaviour
{
    public float speed;
    float offsetY;
    Material m;
    public UVmove()
    {
        
    }
    void Start()
    {
        m = this.GetComponent<Renderer>().material;
    }
    void FixedUpdate()
    {
        offsetY += speed;
        m.mainTextureOffset = new Vector2(m.mainTextureOffset.x ,offsetY);
    }
}
