/*
 * Post-processing switch for the camera this sits on: while SetGray is active, OnRenderImage
 * copies each frame through a material built from the Camera/GrayRender shader, and ResetGray
 * returns to a plain copy.
 */
using UnityEngine;

public class BattleCameraEffect : MonoBehaviour
{
    Material grayMat;
    bool setGray;
    Camera mCamera;
    void Start()
    {
        grayMat = new Material(Shader.Find("Camera/GrayRender"));
    }

    public void SetGray()
    {
        setGray = true;
    }

    public void ResetGray()
    {
        setGray = false;
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if(setGray)
        {
            Graphics.Blit(source, destination, grayMat);
        }
        else
        {
            Graphics.Blit(source, destination);
        }
    }
}
