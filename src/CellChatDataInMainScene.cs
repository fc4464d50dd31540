/*
 * Shows one main-scene chat line: onShow reads a ResChatInfoRes from the cell's first data slot,
 * builds "[channel]name:content" and puts it through EmojijointRegex(28) before setting the
 * InlieText.
 */
using UnityEngine;
using UnityEngine.UI;
using Message;
using System;

public class CellChatDataInMainScene : SampleUICell
{
    private ResChatInfoRes data;
    protected override void addListeners()
    {
        base.addListeners();
    }
    protected override void onShow()
    {
        base.onShow();
        if (mDatas != null && mDatas[0] is ResChatInfoRes)
            data = mDatas[0] as ResChatInfoRes;
        string str = String.Format("[{0}]{1}:{2}", getChatChannel(data.type), data.data.playerData.name, data.data.word.content);
        getComponent<InlieText>("txtContent").text = str.EmojijointRegex(28);
    }

    /// <summary>
    /// WORLD, TEAM, PRIVATE and SysTem each map to their own channel label, and any other ChatType
    /// gets the fallback label.
    /// </summary>
    private string getChatChannel(ChatType type)
    {
        switch (type)
        {
            case ChatType.WORLD:
                return "世界";
            case ChatType.TEAM:
                return "队伍";
            case ChatType.PRIVATE:
                return "私聊";
            case ChatType.SysTem:
                return "系统";
            default:
                return "未知地域";
        }
    }
}
