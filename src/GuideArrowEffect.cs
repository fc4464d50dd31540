/*
 * Animates a guide arrow. Init stretches the arrow along z by length and tiles a per-renderer
 * material copy length*2 times vertically. A loop then raises the shader's _MaxY by one every 0.1
 * seconds, resets it after it passes length*2+1, and flips _Dt on each reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GuideArrowEffect : MonoBehaviour
{
    public Renderer render;
    Material mat;
    int maxY = 1;
    public void Init(int length)
    {
        mat = render.material;
        transform.localScale = new Vector3(1, 1, length);
        maxY = length * 2 + 1;
        mat.SetTextureScale("_MainTex", new Vector2(1, length * 2));
        StartCoroutine(PlayAnim());
    }

    IEnumerator PlayAnim()
    {
        int MaxY = 0;
        bool isBack = false;
        while (true)
        {
            MaxY++;
            mat.SetFloat("_MaxY", MaxY);
            if (MaxY > maxY)
            {
                MaxY = 0;
                mat.SetFloat("_Dt", isBack? 1 : -1);
                mat.SetFloat("_MaxY", MaxY);
                isBack = !isBack;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}
