/*
 * Progress view for AssetsUpdateManager that updates a slider and text as resources are extracted,
 * checked and downloaded. Init must be called to subscribe to the manager's events. The value
 * field is shared: extraction sets it to a file count, and downloading sets it to a byte total.
 * curSize adds up each downloaded chunk against that byte total.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class WindowUpdateRes : MonoBehaviour
{
    public Slider mSdr_value;
    public Text mTxt_value;
    public Text mTxt_msg;

    Dictionary<string, AssetBundle> uiAssetBundle = new Dictionary<string, AssetBundle>();

    /// <summary>
    /// Holds the extraction total count or the download total bytes, whichever was set last.
    /// </summary>
    int value = 0;
    public GameObject obj_eventSys;
    // Use this for initialization

    public void Init()
    {
        addListeners();
    }

    void addListeners()
    {
        SingletonBehaviourTemp<AssetsUpdateManager>.Singleton.startExtractResource.addListener(startExtractResource);
        SingletonBehaviourTemp<AssetsUpdateManager>.Singleton.extractResource.addListener(extractResource);
        SingletonBehaviourTemp<AssetsUpdateManager>.Singleton.updateCheck.addListener(updateCheck);
        SingletonBehaviourTemp<AssetsUpdateManager>.Singleton.updateSize.addListener(updateSize);
        SingletonBehaviourTemp<AssetsUpdateManager>.Singleton.updateResource.addListener(updateResource);
        SingletonBehaviourTemp<AssetsUpdateManager>.Singleton.versionUpdate.addListener(VersionUpdate);
        SingletonBehaviourTemp<AssetsUpdateManager>.Singleton.errorTips.addListener(ErrorTips);
    }
    void startExtractResource(int v)
    {
        value = v;
        mSdr_value.value = 0f;
        mTxt_value.text = string.Format("释放资源:{0}/{1}", 0, value);
    }
    void extractResource(int v)
    {
        mSdr_value.value = (float)v / value;
        mTxt_value.text = string.Format("释放资源:{0}/{1}", v, value);
    }
    void updateCheck(int v)
    {
        mSdr_value.value = v / 100.0f;
        mTxt_value.text = "更新检测...";
    }
    void updateSize(int v)
    {
        // Converts bytes to megabytes, showing at least 0.01; 5242880 bytes displays as 5.00.
        float displaySize = v / 1024.0f / 1024.0f;
        if (displaySize < 0.01f)
        {
            displaySize = 0.01f;
        }
        value = v;
        mSdr_value.value = 0.0f;

        mTxt_value.text = String.Format("下载资源:{0}m/{1}m", 0, displaySize.ToString("F2"));
    }
    /// <summary>
    /// Running total of downloaded bytes, increased by each updateResource call.
    /// </summary>
    float curSize = 0;
    void updateResource(int v)
    {
        // The argument is a chunk size added to the total, not a running position.
        curSize += v;
        this.mSdr_value.value = curSize / value;
        float curDisplaySize = curSize / 1024.0f / 1024.0f;
        if (curDisplaySize < 0.01f)
        {
            curDisplaySize = 0.01f;
        }
        float totalSize = value / 1024.0f / 1024.0f;
        if (totalSize < 0.01f)
        {
            totalSize = 0.01f;
        }
        mTxt_value.text = string.Format("下载资源:{0}m/{1}m", curDisplaySize.ToString("F2"), totalSize.ToString("F2"));
    }

    void VersionUpdate(int i)
    {
        // The prefab is optional; if it is absent from Resources, this event does nothing.
        var ui = Resources.Load<GameObject>("_Prefab/UI/WindowVersionUpdate");
        if (ui == null)
        {
            //如果对象不存在,下一步
            return;
        }
        obj_eventSys.gameObject.SetActive(true);
        ui = GameObject.Instantiate(ui);
        // Passing false keeps the prefab's local layout under the new parent instead of its world
        // position.
        ui.transform.SetParent(transform.parent, false);
        if (!ui.activeSelf)
            ui.gameObject.SetActive(true);
    }

    void ErrorTips(string str)
    {
        mTxt_msg.text = str;
    }
}
