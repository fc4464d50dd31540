/*
 * Scrolls a renderer's texture by adding a fixed offset to the named texture property each time
 * the interval passes.
 */
using UnityEngine;

public class TextureOffectAnim : MonoBehaviour
{

    public string pName = "_MainTex";

    public Vector2 offect;

    public float time;

    public Renderer mRenderer;


    Material mat;
    Vector2 curOffect;
    float timer = 0.0f;

    void Start()
    {
        if (mRenderer == null)
        {
            this.enabled = false;
            return;
        }

        // Renderer.material gives this renderer its own material instance, so other users of the
        // shared material are unaffected.
        mat = mRenderer.material;

        if (mat == null)
        {
            this.enabled = false;
            return;
        }

        curOffect = Vector2.zero;

    }

    void Update()
    {
        timer += Time.deltaTime;
        if (timer > time)
        {
            timer = 0.0f;
            //实现层移动
            curOffect += offect;
            mat.SetTextureOffset(pName, curOffect);
        }
    }
}
