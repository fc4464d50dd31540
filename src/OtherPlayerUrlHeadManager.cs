/*
 * Keeps a cache of head sprites downloaded from URLs for other players, keyed by role id. A
 * request first checks the cache. On a miss it starts a coroutine that downloads the image, turns
 * it into a sprite and appends it, so the sprite only reaches a later call. The list is created
 * lazily and holds at most 20 entries, dropping the oldest when full.
 */
using Data.Beans;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 其他游戏玩家的照片处理
/// </summary>
public class OtherPlayerUrlHeadManager : SingletonTemplate<OtherPlayerUrlHeadManager>
{
    //缓存其他玩家的头像列表
    private List<OtherPlayerUrlHeadData> playerHeadList;

    /// <summary>
    /// Every public path reaches this through getSprite or hasHeadData before loadHead touches the
    /// list, so the list exists by the time a download finishes.
    /// </summary>
    private void Initialize()
    {
        if (playerHeadList != null) return;
        playerHeadList = new List<OtherPlayerUrlHeadData>();
    }

    #region//获取玩家头像Sprite
    private Sprite getSprite(long roleId)
    {
        Initialize();
        if (playerHeadList.Count == 0) return null;
        foreach (OtherPlayerUrlHeadData playHead in playerHeadList)
        {
            if (playHead.roleId == roleId)
            {
                return playHead.sprite;
            }
        }
        return null;
    }
    #endregion

    #region//是否已请求过
    private bool hasHeadData(long roleId)
    {
        Initialize();
        if (playerHeadList.Count == 0) return false;
        foreach (OtherPlayerUrlHeadData playHead in playerHeadList)
        {
            if (playHead.roleId == roleId)
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    #region//请求远程图片
    public Sprite RequesLoadHttpPhoto(long roleId, string url)
    {
        if (url.isNullOrEmpty()) return null;
        // An entry is only added after a successful download, so a failed download leaves nothing
        // behind and a later call retries it.
        if (!hasHeadData(roleId))
        {
            CoroutineManager.Singleton.startCoroutine(loadHead(roleId, url));
        }
        // On a miss this still returns null, because the coroutine just started has not finished.
        return getSprite(roleId);
    }

    /// <summary>
    /// 加载玩家头像
    /// </summary>
    private IEnumerator loadHead(long roleId, string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.isDone && www.error.isNullOrEmpty())
        {
            //小尺寸
            Texture2D smallTexture = new Texture2D(128, 128);
            www.LoadImageIntoTexture(smallTexture);
            byte[] byteData = smallTexture.EncodeToPNG();
            Sprite sprite = HeadImgManager.Singleton.bytesToSprite(byteData);
            var playHead = new OtherPlayerUrlHeadData(roleId, sprite);
            // Eviction is oldest first: with 20 entries cached, adding a 21st removes index 0
            // before appending.
            if (playerHeadList.Count >= 20)
                playerHeadList.RemoveAt(0);
            playerHeadList.Add(playHead);
            www.Dispose();
            www = null;
        }
        else
        {
            Logger.err(string.Format("玩家[{0}]照片下载出错", roleId));
            Logger.err(www.error);
            www.Dispose();
            www = null;
        }
    }
    #endregion

    #region//根据玩家头像类型展示头像(目前不可编辑状态 显示玩家世界排行榜头像)
    public bool setOtherPlayerUrlHead(Image img, long roleId, int headId, string url, int headType)
    {
        if (headType == 0)
        {
            var playHeadBean = BeanFactory.getHeadBean(headId);
            Global.Res.SetImageSprite(img, playHeadBean.t_icon);
            return true;
        }
        Sprite sprite = getSprite(roleId);
        if (sprite != null)
        {
            img.sprite = sprite;
            return true;
        }
        RequesLoadHttpPhoto(roleId, url);
        // Shows the configured icon for headId while the download runs. The image is not updated
        // when the download ends, so the caller must call again to show the photo. Every path
        // returns true.
        setOtherPlayerUrlHead(img, roleId, headId, string.Empty, 0);//使用默认头像替换
        return true;
    }
    #endregion

    #region//数据清理接口
    public void clearAll()
    {
        if (playerHeadList != null)
            playerHeadList.Clear();
    }
    #endregion
}
