using UnityEngine;
public class UVmove : MonoBehaviour
{
    public float speed;
    float sp;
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
        sp += speed;
        m.mainTextureOffset = new Vector2(m.mainTextureOffset.x ,sp);
    }
}
