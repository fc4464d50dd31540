/*
 * Runs one offscreen preview scene. Each instance gets its own anchor point and a temporary 512 by
 * 512 render texture. Models are registered per PreviewManager.Type and placed at offsets from the
 * anchor, and Update has the shared PreviewCamera render around the anchor into the texture. A
 * wing is attached under the hero's wing point whichever of the two is set first. Destroy destroys
 * the models and releases the texture.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class ModePreview
{
    /// <summary>
    /// Only ever increments, so each new instance gets a different anchor: (1000,1000,1000) for the
    /// first, (2000,2000,2000) for the second.
    /// </summary>
    static int Count = 0;

    #region view
    /// <summary>
    /// 视图对象
    /// </summary>
    class ViewObject
    {
        public string name;
        public GameObject go;
    }

    private Vector3 CameraPos;//相机位置
    public RenderTexture viewTexture { get; private set; }//渲染纹理
    /// <summary>
    /// 场景对象列表
    /// </summary>
    private Dictionary<PreviewManager.Type, ViewObject> mapObj = new Dictionary<PreviewManager.Type, ViewObject>();

    #endregion

    /// <summary>
    /// 构造器
    /// </summary>
    public ModePreview()
    {
        Count++;
        CameraPos = Vector3.one * 1000 * Count;
        viewTexture = RenderTexture.GetTemporary(512, 512, 1);
    }

    //设置物体
    public void SetObject(string name, GameObject go, PreviewManager.Type type, bool isPreviewRes)
    {
        // mapObj.Add throws if the type is already registered, so an existing model must be
        // removed first, as ResetView does.
        ViewObject view = new ViewObject()
        {
            name = name,
            go = go,
        };
        mapObj.Add(type, view);
        switch (type)
        {
            case PreviewManager.Type.Hero:
                go.transform.position = CameraPos + new Vector3(0, -45, 0);
                go.transform.localEulerAngles = new Vector3(0, 180, 0);
                // Attaches a wing that was registered before the hero.
                AddWingToHero(go);
                break;
            case PreviewManager.Type.Popo:
                go.transform.position = CameraPos + new Vector3(-25, -48f, -50);
                go.transform.localEulerAngles = Vector3.zero;
                if (!isPreviewRes)
                {
                    go.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                }
                break;
            case PreviewManager.Type.Decorate:
                go.transform.position = CameraPos + new Vector3(0, -45, 0); ;
                go.transform.localEulerAngles = Vector3.zero;
                break;
            case PreviewManager.Type.Wing:
                // A wing with no hero is removed again, and Ramove destroys the object that was
                // just passed in.
                ViewObject heroObj;
                //翅膀加载,条件必须有英雄
                if (!mapObj.TryGetValue(PreviewManager.Type.Hero, out heroObj))
                {
                    Ramove(PreviewManager.Type.Wing);
                    return;
                }
                AddWingToHero(heroObj.go);
                break;
            case PreviewManager.Type.DecorateBg:
                go.transform.position = CameraPos + new Vector3(0, -2.48f, 100);
                go.transform.localEulerAngles = Vector3.zero;
                break;
        }
    }

    /// <summary>
    /// The hero must carry a HeroAnimation component. The wing's local transform is reset so it
    /// sits exactly on wingPoint at unit scale.
    /// </summary>
    void AddWingToHero(GameObject obj_hero)
    {
        ViewObject viewWing = null;
        if (!mapObj.TryGetValue(PreviewManager.Type.Wing, out viewWing))
        {
            return;
        }
        HeroAnimation HeroAni = obj_hero.GetComponent<HeroAnimation>();
        viewWing.go.transform.SetParent(HeroAni.wingPoint);
        viewWing.go.transform.localPosition = Vector3.zero;
        viewWing.go.transform.localEulerAngles = Vector3.zero;
        viewWing.go.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 销毁预览对象
    /// </summary>
    public void Destroy()
    {
        foreach (var item in mapObj)
        {
            // The Unity object check skips models that were already destroyed elsewhere.
            if (item.Value != null && item.Value.go)
            {
                GameObject.DestroyImmediate(item.Value.go);
            }
        }
        mapObj.Clear();
        // The texture came from GetTemporary, so it is returned to that pool, and the property is
        // cleared.
        RenderTexture.ReleaseTemporary(viewTexture);
        viewTexture = null;
    }

    public void Ramove(PreviewManager.Type type)
    {
        ViewObject viewObj;
        if (!mapObj.TryGetValue(type, out viewObj)) return;
        // The wing is a child of the hero, so it is detached first. Otherwise DestroyImmediate on
        // the hero would destroy the wing too while it is still registered.
        if (type == PreviewManager.Type.Hero)
        {
            ViewObject viewWing;
            if (mapObj.TryGetValue(PreviewManager.Type.Wing, out viewWing))
            {
                viewWing.go.transform.SetParent(null);
            }
        }
        mapObj.Remove(type);
        GameObject.DestroyImmediate(viewObj.go);
    }

    public void Update()
    {
        // Renders the scene around this instance's anchor into its own texture.
        SingletonBehaviourTemp<PreviewCamera>.Singleton.Render(viewTexture, CameraPos);
    }

    //获取资源
    public GameObject GetModel(PreviewManager.Type type)
    {
        if (mapObj.ContainsKey(type))
            return mapObj[type].go;
        else
            return null;
    }

    /// <summary>
    /// Returns false when a model with the same name is already loaded for the type, meaning
    /// nothing needs loading. Otherwise it removes any different model and returns true so the
    /// caller can load and SetObject the new one.
    /// </summary>
    public bool ResetView(string name, PreviewManager.Type type)
    {
        ViewObject viewObj;
        if (mapObj.TryGetValue(type, out viewObj))
        {
            if (name.Equals(viewObj.name))
                return false;
            else
                Ramove(type);
        }
        return true;
    }
}
