/*
 * Fills one battle-record row from a BattleReport. initComponents caches the image and text slots
 * once, when addListeners runs. onShow then takes the first bound item as the report and sets the
 * hero avatar, the win or loss sprite, three counters, the match-type label and an elapsed-time
 * label. onDestroy clears the cached references.
 */
using Data;
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class CellFightRecordData : SampleUICell {
    private Image mImgHead;
    private Image mImgIsWin;

    private Text mTxtKill;
    private Text mTxtHelp;
    private Text mTxtLock;

    private Text mTxtMatchType;
    private Text mTxtTimeShow;

    private BattleReport data;

    void initComponents()
    {
        // Each index picks a fixed slot, so this order must match the cell's component layout.
        mImgHead = getComponent<Image>(0);
        mImgIsWin = getComponent<Image>(1);
        mTxtKill = getComponent<Text>(2);
        mTxtHelp = getComponent<Text>(3);
        mTxtLock = getComponent<Text>(4);
        mTxtMatchType = getComponent<Text>(5);
        mTxtTimeShow = getComponent<Text>(6);
    }

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
    }

    protected override void onShow()
    {
        base.onShow();

        // If the first item is not a BattleReport, data keeps whatever an earlier show stored.
        if (mDatas[0] != null && mDatas[0] is BattleReport)
        {
            data = mDatas[0] as BattleReport;
        }

        t_heroBean tempBean = BeanFactory.getHeroBean(data.heroId);
        SingletonTemplate<Res>.Singleton.SetImageSprite(mImgHead, tempBean.t_avatar);

        // A true win flag picks the first sprite name and false picks the second.
        string isWinName = data.win ? "atlas_jiesuan;js_wenzi01" : "atlas_jiesuan;js_wenzi02";
        SingletonTemplate<Res>.Singleton.SetImageSprite(mImgIsWin, isWinName);

        setText(mTxtKill, data.killCount.ToString());
        setText(mTxtHelp, data.helpCount.ToString());
        setText(mTxtLock, data.lockCount.ToString());

        setText(mTxtMatchType, SingletonTemplate<MapService>.Singleton.getFightTypeChinese(data.type));
        // MinToDayAgo first turns the stored time into a day count, and MailService then formats
        // that count as text.
        setText(mTxtTimeShow, SingletonTemplate<MailService>.Singleton.getDayAgoString(TimeUtils.MinToDayAgo(data.time)));
    }

    public override void onDestroy()
    {
        base.onDestroy();
        mImgHead = null;
        mImgIsWin = null;

        mTxtKill = null;
        mTxtHelp = null;
        mTxtLock = null;

        mTxtMatchType = null;
        mTxtTimeShow = null;
    }
}
