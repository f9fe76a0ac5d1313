using UnityEngine;

public class Test1 : MonoBehaviour
{
    public Material ma;
	// Use this for initialization
	void Start ()
    {
        ma = new Material(Shader.Find("Custom/Test3"));
    }
    void OnDestroy()
    {
        Destroy(ma);
    }
    /// <summary>
    /// Draws the whole camera image through the Custom/Test3 material, with Float1 set to 1 every
    /// frame.
    /// </summary>
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        Graphics.Blit(source, destination, ma);
    }
    // Update is called once per frame
    void Update ()
    {
        ma.SetFloat("Float1", 1);
    }
}
