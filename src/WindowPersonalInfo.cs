/*
 * Tabbed profile window for the roleId passed in the window parameter. A tab click writes its
 * index into tagIndex, and the binding set up in onShow turns each change into opening the
 * matching child window, fetching that child's data first where it needs it. onShow also sends an
 * HTTP request to the address configured in global bean 1057 and shows the mImgPoint marker only
 * when the reply parses as 1.
 */
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

// 玩家信息界面
public class WindowPersonalInfo : BaseUIWindow
{

    private UGUITabGroup mCom_MainTag;
    private XProperty<int> tagIndex;
    private Image mImgPoint;

    private long roleId;
    private string lastWinName;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mImgPoint = this.getComponent<Image>("imgPoint");
        mImgPoint.gameObject.SetActive(false);
        UGUITabGroup tabGroup = this.getComponent<UGUITabGroup>("com_MainTag");
        tabGroup.OnSelected(changeTagIndex);
         
        // tagIndex starts at 1, so the first binding in onShow opens the player info child by
        // default.
        tagIndex = new XProperty<int>(1);

    }

    protected override void clearComponents()
    {
        base.clearComponents();
        tagIndex = null;
        mImgPoint = null;
        tagIndex = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
    }

    protected override void onShow()
    {
        base.onShow();
        openPlayerPropertyWindow();
        Hashtable args = null;
        if (mWinParam != null) { args = mWinParam as Hashtable; }
        // roleId comes from the "roleId" key of the Hashtable parameter; it has to be set before
        // the binding below, because the bound handler passes it to every request.
        this.roleId = args.HashToLong("roleId");

        bindProperty<int>(tagIndex, openChildWindowByIndex);
        reqHttpZoneIsUpdate();
    }

    public override void onClose()
    {
        base.onClose();
        SingletonBehaviour<AudioManager>.Singleton.stopChatAudioPlay();//判断是否正在播放声音-停止

    }
    void changeTagIndex(int index)
    {
        tagIndex.setProperty(index);
    }


    void openChildWindowByIndex(int index)
    {
        // Every tab switch hides the other special children but leaves WindowPlayerMoneyData up;
        // index 0 stops after this hiding and opens nothing.
        hideSpecialChildWindowsBut("WindowPlayerMoneyData");
        if (index == 0) { return; }
        switch (index)
        {
            case 1:
                // Tabs 1, 3 and 4 request their data first and open the child only in the
                // callback, so the property the child binds to is already filled when it shows;
                // tab 2 passes roleId directly as WindowPlayerSpace's parameter.
                PlayerService.Singleton.reqPlayerInfo(roleId, () => {
                    openSpecialChildWindow("WindowPlayerInfo");
                });
                break;
            case 2:
                openSpecialChildWindow("WindowPlayerSpace", roleId);
                break;
            case 3:
                PlayerService.Singleton.reqHeroReport(roleId, () => {
                    openSpecialChildWindow("WindowOftenHero");
                });
                break;
            case 4:
                PlayerService.Singleton.reqBattleReport(roleId, () => {
                    openSpecialChildWindow("WindowFightRecorded");
                });
                break;
            default:
                break;
        }
    }

    void reqHttpZoneIsUpdate()
    {
        Data.Beans.t_globalBean globalBean = BeanFactory.getGlobalBean(1057);
        if (globalBean == null)
        { return; }

        StringBuilder sb = new StringBuilder();
        // The URL is the configured prefix, then "id=", then the local player's roleId rather than
        // the viewed one; for example, prefix P and roleId 42 give P + "id=42". The request times
        // out after 5 seconds.
        sb.Append(globalBean.t_string_param);
        sb.Append("id=");
        sb.Append(PlayerInfo.Singleton.roleId.ToString());

        WWWLoader.Singleton.addRequest(sb.ToString(), 5.0f, httpCallBack, httpTimeOut, httpFail);
    }

    void httpCallBack(WWW www)
    {
        if (www.text.isNullOrEmpty())
        { return; }
        string zone = www.text;
        int rs = 0;
        // Text that is not an integer, or any integer other than 1, hides the marker.
        if (int.TryParse(zone, out rs))
        {
            mImgPoint.gameObject.SetActive(rs == 1);
        }
        else
        {
            mImgPoint.gameObject.SetActive(false);
        }
    }
    void httpTimeOut()
    {
        PublicWindowManager.Singleton.openTipWindow("请求超时", 2.0f);
        mImgPoint.gameObject.SetActive(false);
    }
    void httpFail()
    {
        Debug.LogError("请求个性空间失败");
    }
}
