/*
 * Owns a single orthographic camera: Init configures it once, and Render moves it to a position
 * and draws one frame into the given texture.
 */
using UnityEngine;

public class PreviewCamera : SingletonBehaviourTemp<PreviewCamera>
{
    public Camera mCamera { get; private set; }

    protected override void Init()
    {
        if(mCamera != null)
        {
            return;
        }

        mCamera = gameObject.getOrAddComponent<Camera>();
        mCamera.orthographic = true;
        mCamera.orthographicSize = 50;
        mCamera.farClipPlane = 400;
        // A negative near plane also captures objects up to 400 units behind the camera.
        mCamera.nearClipPlane = -400;
        mCamera.allowHDR = false;
        mCamera.allowMSAA = false;
        mCamera.clearFlags = CameraClearFlags.SolidColor;
    }

    public void Render(RenderTexture r, Vector3 pos)
    {
        transform.position = pos;
        mCamera.targetTexture = r;
        mCamera.Render();
    }
}
