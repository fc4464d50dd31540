/*
 * Single entry point through which game code reaches the window, scene, model, atlas and
 * head-image managers. Models and effects are created through ModelAssetManager and optionally
 * placed. Head images are sent to one of two managers depending on whether the role is the
 * player's own, a friend, hidden, or anyone else.
 */
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


/// <summary>
/// public way to use assetBundle Manager
/// </summary>
public class Res : SingletonTemplate<Res>
{
    private Dictionary<string, GameObject> commpentDic = new Dictionary<string, GameObject>();

    public GameObject InstanceWindow(string name)
    {
        // Returns the window manager's cached instance for this name, creating it on first
        // request.
        GameObject winObj = WindowBundleManager.Singleton.GetWinInstance(name);
        return winObj;
    }

    public GameObject getCommpentInMemory(string name)
    {
        GameObject cpGameObject = null;
        return cpGameObject;
    }

    public void LoadLevelSync(string levelName)
    {
        // Synchronous: the scene manager releases the previous scene bundle before requesting the
        // new one.
        SceneBundleManager.Singleton.LoadLevelSync(levelName);
    }

    /// <summary>
    /// 实例化模型
    /// </summary>
    /// <param name="name"></param>
    /// <param name="pos"></param>
    /// <param name="rotation"></param>
    public GameObject InstantiateModel(string name, Vector3? pos = null, Quaternion? rotation = null)
    {
        
        // Returns null when the model bundle cannot be loaded, and the placement below is skipped
        // in that case.
        GameObject model = ModelAssetManager.Singleton.InstantiateModel(name);
        // Position and rotation are world-space and only applied when given, so a call with
        // neither keeps the prefab's own transform values.
        if (model != null && pos.HasValue) model.transform.position = pos.Value;
        if (model != null && rotation.HasValue) model.transform.rotation = rotation.Value;
       
        return model;
    }

    /// <summary>
    /// 实例化特效
    /// </summary>
    /// <param name="name"></param>
    /// <param name="pos"></param>
    /// <param name="rotation"></param>
    public GameObject InstantiateEffcet(string name, Vector3? pos = null, Quaternion? rotation = null)
    {
        // Effects share the model path, so an effect named "fx_hit" is read from bundle
        // "c_fx_hit".
        return InstantiateModel(name, pos, rotation);
    }

    public GameObject InstantiateEffcet(int resID)
    {
        // The effect name comes from the resources table row for resID, and an empty name returns
        // null before any bundle is touched.
        t_resourcesBean resBean = BeanFactory.getResourcesBean(resID);
        if (resBean.t_name.isNullOrEmpty()) {
            return null;
        }
        // Unlike the name overload, this one applies no position or rotation.
        GameObject effect = ModelAssetManager.Singleton.InstantiateModel(resBean.t_name);
        return effect;
    }
    /// <summary>
    /// use for UGUI
    /// </summary>
    /// <param name="image"></param>
    /// <param name="spName"></param>
    public bool SetImageSprite(Image image, string spName)
    {
       
        // Returns false and clears the sprite when the atlas or sprite cannot be found.
        return UIAtlasManager.Singleton.SetImageSprite(image, spName);
    }

    /// <summary>
    /// 预加载模型资源
    /// </summary>
    /// <param name="name"></param>
    public void PreLoadModel(string name)
    {
        ModelAssetManager.Singleton.PreLoadModel(name);
    }


    public Material loadMaterial(string name) {
        return ModelAssetManager.Singleton.InstantiateMaterial(name);
    }

    public void destroy(UnityEngine.Object obj, bool flag = true)
    {
        // Unity's overloaded null check also treats already-destroyed objects as null, so they are
        // skipped here.
        if (obj == null)
        {
            return;
        }
        // Destroy takes effect at the end of the current frame, not immediately.
        UnityEngine.Object.Destroy(obj);
        obj = null;
    }

    public void destroy(UnityEngine.Object obj, float delay, bool flag = true)
    {
        if (obj == null)
        {
            return;
        }
        // delay is in seconds from now before Unity destroys the object.
        UnityEngine.Object.Destroy(obj, delay);
        obj = null;
    }

    /// <summary>
    /// 设置好友头像
    /// 
    /// </summary>
    /// <param name="image"></param>
    /// <param name="roleId"></param>
    /// <param name="headId"></param>
    /// <param name="url"></param>
    /// <param name="headType"></param>
    public bool setFriendHead(Image image, long roleId, int headId, string url, int headType)
    {
       return HeadImgManager.Singleton.setFriendUrlHeadImgSprite(image, roleId, headId, url, headType);
    }

    /// <summary>
    /// 设置其他玩家头像
    /// 
    /// </summary>
    /// <param name="img"></param>
    /// <param name="roleId"></param>
    /// <param name="headId"></param>
    /// <param name="url"></param>
    /// <param name="headType"></param>
    public bool setOtherPlayerHead(Image img, long roleId, int headId, string url, int headType) {
        return OtherPlayerUrlHeadManager.Singleton.setOtherPlayerUrlHead(img, roleId, headId, url, headType);
    }


    /// <summary>
    /// 设置头像
    /// </summary>
    /// <param name="image"></param>
    /// <param name="roleId"></param>
    /// <param name="headId"></param>
    /// <param name="url"></param>
    /// <param name="headType"></param>
    /// <returns></returns>
   public bool setHead(Image image, long roleId, int headId, string url, int headType) {
        // The player's own role counts as a friend here, so their head image goes through the
        // friend manager too.
        long mRoleId = PlayerInfo.Singleton.roleId;
        // Friends and hidden players share the friend head path; every other role uses the
        // other-player manager.
        if (mRoleId == roleId || FriendService.Singleton.getPlayerIsMyFriend(roleId) || FriendService.Singleton.getPlayerIsMyHidden(roleId))
        {
            return setFriendHead(image, roleId,  headId,url, headType);
        }
        else {
            return setOtherPlayerHead(image,roleId,  headId, url, headType);
        }
    }
}
