/*
 * Forwards game analytics to the TalkingData SDK. The constructor subscribes to two global events,
 * and initTalkingData must run first because it creates the account that level updates write to.
 * The public methods turn table ids into readable labels for missions, charges and custom events.
 * Labels come from config beans fetched through BeanFactory, and custom events send a one-pair
 * dictionary under an event id.
 */
using Data;
using Data.Beans;
using System.Collections.Generic;
using System.Text;

public class TalkingDataMrg : SingletonTemplate<TalkingDataMrg>
{
    // codingFightEvent types: 0 the challenge's ready screen, 2 its result
    public static class ChallengeType { public const int Begin = 0; public const int End = 2; }
    /// <summary>
    /// This is set only in initTalkingData and stays null until that call.
    /// </summary>
    private TDGAAccount account;
    public TalkingDataMrg()
    {
        // The listeners added here must match the removals in Destroy, or the handlers stay
        // registered after teardown.
        GED.Singleton.ED.addListener(101028, updateLevel);
        GED.Singleton.ED.addListener(70000, codingEvent);
    }

    public override void Destroy()
    {
        base.Destroy();
        GED.Singleton.ED.removeListener(101028, updateLevel);
        GED.Singleton.ED.removeListener(70000, codingEvent);
    }

    public void initTalkingData()
    {
        // The account is keyed by the numeric user id as a string, so PlayerInfo must be filled
        // before this call.
        account = TDGAAccount.SetAccount(PlayerInfo.Singleton.userId.ToString());

        // The branches are checked in order and the first match wins. Anything unmatched is
        // reported as a registered account.
        if (PlayerLocalSetting.Singleton.getData("LoginType").CompareTo("Quicky") == 0)
        {
            account.SetAccountType(AccountType.TYPE1);
        }
        else if (PlayerLocalSetting.Singleton.getData("LoginType").CompareTo("Guest") == 0)
        {
            account.SetAccountType(AccountType.ANONYMOUS);
        }
        else if (PlayerLocalSetting.Singleton.getData("WX").CompareTo("Guest") == 0)
        {
            account.SetAccountType(AccountType.TYPE2);
        }
        else if (PlayerLocalSetting.Singleton.getData("QQ").CompareTo("Guest") == 0)
        {
            account.SetAccountType(AccountType.QQ);
        }
        else
        {
            account.SetAccountType(AccountType.REGISTERED);
        }

        account.SetLevel(PlayerInfo.Singleton.level);
        account.SetGameServer(PlayerInfo.Singleton.curServiceName);
        account.SetAccountName(PlayerInfo.Singleton.name);
        account.SetAge(18);
        // A sex value of 0 maps to female, and any other value maps to male.
        Gender gender = PlayerInfo.Singleton.sex == 0 ? Gender.FEMALE : Gender.MALE;
        account.SetGender(gender);
    }

    private void updateLevel(BaseEvent e)
    {
        // This needs initTalkingData to have run, since account is null before that.
        account.SetLevel(PlayerInfo.Singleton.level);
    }

    //传入后台对应表orderId
    public void OnChargeRequest(string orderId, int iapId, int currencyAmount, string paymentType)
    {
        t_coinmallBean mall = BeanFactory.getCoinmallBean(iapId);
        // The mall row supplies the reported item name and virtual currency count. The currency
        // type is always CNY.
        TDGAVirtualCurrency.OnChargeRequest(orderId, mall.t_name, currencyAmount, "CNY", mall.t_item_count, paymentType);
    }

    public void OnChargeSuccess(string orderId)
    {
        TDGAVirtualCurrency.OnChargeSuccess(orderId);
    }

    /// <summary>
    /// 开始关卡/任务
    /// </summary>
    /// <param name="missionId"></param>
    /// <param name="type"></param>
    public void onBeginMission(int missionId, int type)
    {
        // A type of 0 means a task, looked up by task id. Any other type is treated as a challenge
        // id.
        if (type == 0)
        {
            t_taskBean taskBean = BeanFactory.getTaskBean(missionId);
            TDGAMission.OnBegin("任务:" + taskBean.t_name);
        }
        else
        {
            t_ChallengeBean challengeBean = BeanFactory.getChallengeBean(missionId);
            // The label combines the challenge name and its t_id. OnBegin, OnCompleted and
            // OnFailed must build identical strings so the SDK can pair them.
            TDGAMission.OnBegin("关卡:[" + challengeBean.t_name + "]难度:[" + challengeBean.t_id + "]");
        }
    }

    /// <summary>
    /// 结束关卡/任务
    /// </summary>
    /// <param name="missionId"></param>
    /// <param name="type"></param>
    public void onCompleted(int missionId, int type)
    {
        if (type == 0)
        {
            t_taskBean taskBean = BeanFactory.getTaskBean(missionId);
            TDGAMission.OnCompleted("任务:" + taskBean.t_name);
        }
        else
        {
            t_ChallengeBean challengeBean = BeanFactory.getChallengeBean(missionId);
            TDGAMission.OnCompleted("关卡:[" + challengeBean.t_name + "]难度:[" + challengeBean.t_id + "]");
        }
    }
    /// <summary>
    /// 失败关卡/任务
    /// </summary>
    /// <param name="missionId"></param>
    /// <param name="type"></param>
    /// <param name="cause"></param>
    public void onFailed(int missionId, int type, string cause = "")
    {
        if (type == 0)
        {
            t_taskBean taskBean = BeanFactory.getTaskBean(missionId);
            // An empty cause is passed through as-is when none is given.
            TDGAMission.OnFailed("任务:" + taskBean.t_name, cause);
        }
        else
        {
            t_ChallengeBean challengeBean = BeanFactory.getChallengeBean(missionId);
            TDGAMission.OnFailed("关卡:[" + challengeBean.t_name + "]难度:[" + challengeBean.t_id + "]", cause);
        }
    }


    //====================================================
    //===================| 自定义事件 |===================
    //====================================================
    /** 
    * @param id：t_talkingdata.xlsx表中的id
    **/
    private void onEvent(int id)
    {
        t_talkingdataBean bean = BeanFactory.getTDBean(id);
        // An id missing from the table sends nothing.
        if (bean == null)
        {
            return;
        }
        Dictionary<string, object> map;
        map = new Dictionary<string, object>();
        // The event carries exactly one key/value pair, both taken from the table row.
        map.Add(bean.t_key, bean.t_value);
        TalkingDataGA.OnEvent(bean.t_eventId, map);
    }

    private void codingEvent(BaseEvent e)
    {
        if (e == null)
        {
            return;
        }
        // The event's Data must be a boxed int holding a talkingdata table id, or the cast throws.
        int id = (int)e.Data;
        onEvent(id);
    }

    /// <summary>
    /// 编码战斗事件，在战斗开始进入ui、结算后
    /// </summary>
    /// <param name="type">0==开始进去战斗准备界面，1==开始进入战斗界面，2==战斗结算界面</param>
    /// <param name="beanId">数据表的id</param>
    public void codingFightEvent(int type, int beanId)
    {
        string eventId = "开始游戏";
        string key = "挑战关卡";
        string value = string.Empty;

        // Types 0, 1 and 2 pick the ready, battle or result screen label. Any other type sends the
        // event with an empty value.
        switch (type)
        {
            case 0:
                value = "进入关卡id[" + beanId + "]准备界面";
                break;
            case 1:
                value = "进入关卡id[" + beanId + "]战斗界面";
                break;
            case 2:
                value = "进入关卡id[" + beanId + "]结算界面";
                break;
        }

        Dictionary<string, object> eventValue = new Dictionary<string, object>();
        eventValue.Add(key, value);

        TalkingDataGA.OnEvent(eventId, eventValue);
    }

    /// <summary>
    /// 商城界面，单个商品被点击的次数统计
    /// </summary>
    /// <param name="mallItemName"></param>
    public void codingMallItemClickToTD(string mallItemName)
    {
        string eventId = "UI点击";//商城界面
        string key = "点击商品次数";

        Dictionary<string, object> eventValue = new Dictionary<string, object>();
        eventValue.Add(key, mallItemName);

        TalkingDataGA.OnEvent(eventId, eventValue);
    }

    /// <summary>
    /// 道具使用统计，背包中使用某道具
    /// </summary>
    /// <param name="itemId"></param>
    public void codingBagItemUseToTd(int itemId)
    {
        string itemUseType = string.Empty;
        t_itemBean itemBean = BeanFactory.getItemBean(itemId);
        string itemIdValue = itemId.ToString();

        // Types 7, 6, 10 and 9 are trial cards, reported with the item id as the value.
        if (itemBean.t_type == 7)//角色体验卡
        {
            itemUseType = "角色体验卡使用";
        }
        else if (itemBean.t_type == 6)//皮肤体验卡
        {
            itemUseType = "皮肤体验卡使用";
        }
        else if (itemBean.t_type == 10)//背饰体验卡
        {
            itemUseType = "背饰体验卡使用";
        }
        else if (itemBean.t_type == 9)//装饰体验卡TYPE_INTERIOCRATION = 9;
        {
            itemUseType = "装饰体验卡使用";
        }
        else if (itemBean.t_type == 15)//碎片TYPE_SUIT_FRAG 15
        {
            // For fragments, a fixed label replaces the id. 2001 is reported as a hero fragment,
            // and every other fragment id as a skin fragment.
            if (itemId == 2001)//英雄碎片
            {
                itemUseType = "英雄碎片兑换";
                itemIdValue = "英雄碎片";
            }
            else//皮肤碎片
            {
                itemUseType = "皮肤碎片兑换";
                itemIdValue = "皮肤碎片";
            }
        }
        else
        {
            // Items of any other type are not reported.
            return;
        }

        Dictionary<string, object> eventValue = new Dictionary<string, object>();
        eventValue.Add(itemUseType, itemIdValue);

        string eventId = "道具使用";

        TalkingDataGA.OnEvent(eventId, eventValue);
    }

    /// <summary>
    /// 统计多人对战中等待与游戏进行的时间
    /// </summary>
    /// <param name="fightType"></param>
    /// <param name="timeType"></param>
    /// <param name="surplusTime"></param>
    public void codingFightTime(int fightType, int timeType, int surplusTime)
    {
        // A fightType of 0 is never reported.
        if (fightType == 0)
            return;
        string eventId = "游戏时间";

        StringBuilder key = new StringBuilder();
        // The key joins a mode prefix and a time-kind suffix. Unlisted fightType or timeType
        // values just leave that part out.
        switch (fightType)
        {
            case 1://ROOM_1V1
                key.Append("1v1");
                break;
            case 3://ROOM_3V3
                key.Append("3v3");
                break;
            case 4://ROOM_4V4
                key.Append("4人乱斗");
                break;
        }

        switch (timeType)
        {
            case 1://等待时间
                key.Append("等待时间小于");
                break;
            case 2://游戏时间
                key.Append("游戏时间小于");
                break;
        }

        // For example, fightType 3, timeType 2 and surplusTime 45 give a key of 3v3 plus the
        // game-time label, with a value of 45 followed by the seconds suffix.
        string value = string.Format("{0}秒", surplusTime);

        Dictionary<string, object> eventValue = new Dictionary<string, object>();
        eventValue.Add(key.ToString(), value);

        TalkingDataGA.OnEvent(eventId, eventValue);
    }
}
