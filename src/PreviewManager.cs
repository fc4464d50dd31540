/*
 * Keeps one ModePreview per RawImage, creating it on the first SetView and reusing it afterwards,
 * and shows that preview's view texture in the image. Models are instantiated by name through Res.
 * RemoveView either drops one part or removes the whole entry and destroys the preview. Update
 * turns the shared PreviewCamera on only while at least one view exists and ticks every view each
 * frame. viewMap and listView hold the same previews, and viewCount mirrors the list length.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PreviewManager : SingletonBehaviourTemp<PreviewManager> {

    #region variable
    private int viewCount;
    private Dictionary<RawImage, ModePreview> viewMap = new Dictionary<RawImage, ModePreview>();
    private List<ModePreview> listView = new List<ModePreview>();
    #endregion

    #region method
    public GameObject SetView(RawImage rawImage, string name, Type type)
    {
        return SetView(rawImage, name, type, false);
    }

    /// <summary>
    /// 允许重复设置RawImage
    /// </summary>
    public GameObject SetView(RawImage rawImage, string name, Type type, bool isPreviewRes)
    {
        ModePreview view = null;
        if (!viewMap.TryGetValue(rawImage, out view))
        {
            view = CreatePreview(name, type, isPreviewRes);
            if (view != null)
            {
                AddView(rawImage, view);
            }
        }
        else
        {
  
            // When ResetView returns true, a new model is instantiated by name and attached to the
            // same preview instead of creating another preview.
            if (view.ResetView(name, type))
            {
                CreatePreobject(view, name, type, isPreviewRes);
            }
        }
        if (view != null)
        {
            rawImage.texture = view.viewTexture;
        }
        return view.GetModel(type);
    }

    private ModePreview CreatePreview(string name, Type type, bool isPreviewRes)
    {
        ModePreview view = new ModePreview();
        CreatePreobject(view, name, type, isPreviewRes);
        return view;
    }


    /// <summary>
    /// Leaves the preview untouched if Res cannot instantiate the named model.
    /// </summary>
    private void CreatePreobject(ModePreview view, string name, Type type, bool isPreviewRes)
    {
        GameObject man = Res.Singleton.InstantiateModel(name);
        if (man == null)
        {
            return;
        }
        view.SetObject(name, man, type, isPreviewRes);
    }

    private void AddView(RawImage rawImage, ModePreview view)
    {
        viewMap.Add(rawImage, view);
        listView.Add(view);
        viewCount = listView.Count;
    }

    public void RemoveView(RawImage rawImage, Type type)
    {
        ModePreview view = null;
        if (viewMap.TryGetValue(rawImage, out view))
        {
            // Removes only that part; the RawImage keeps its preview entry.
            view.Ramove(type);
        }
    }

    public void RemoveView(RawImage rawImage)
    {
        ModePreview view = null;
        if (viewMap.TryGetValue(rawImage, out view))
        {
            viewMap.Remove(rawImage);
            listView.Remove(view);
            viewCount = listView.Count;
            view.Destroy();
        }
    }
    #endregion

    private void Update()
    {
        // The flag is assigned only when it differs, so the camera's enabled state is not
        // rewritten every frame.
        if ((viewCount > 0) != PreviewCamera.Singleton.mCamera.enabled)
        {
            PreviewCamera.Singleton.mCamera.enabled = viewCount > 0;
        }
        for (int i = 0; i < viewCount; i++)
        {
            listView[i].Update();
        }
    }

    public enum Type
    {
        Hero = 1,
        Popo = 2,
        Decorate = 3,
        Wing = 4,
        DecorateBg = 5,
    }
}
