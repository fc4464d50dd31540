/*
 * Fills one row of the most-used-hero list. The avatar and name come from the hero's config entry,
 * the rank from the second data slot, and the play count and win rate from the MostUsedHero.
 */
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One of the player's most used heroes: mDatas[0] is the MostUsedHero, mDatas[1] its 1-based rank.
/// </summary>
public class CellOftenHero : SampleUICell
{
    private Image mImgHead;
    private Text mTxtRank;
    private Text mTxtName;
    private Text mTxtCount;
    private Text mTxtWinRate;

    void initComponents()
    {
        mImgHead = getComponent<Image>(0);
        mTxtRank = getComponent<Text>(1);
        mTxtName = getComponent<Text>(2);
        mTxtCount = getComponent<Text>(3);
        mTxtWinRate = getComponent<Text>(4);
    }

    protected override void addListeners()
    {
        base.addListeners();
        // onShow writes to all five fields, so this must run before it.
        initComponents();
    }

    protected override void onShow()
    {
        base.onShow();
        // If the first slot is null or not a MostUsedHero, data is null and the next line throws.
        MostUsedHero data = mDatas[0] as MostUsedHero;
        t_heroBean bean = BeanFactory.getHeroBean(data.heroId);
        SingletonTemplate<Res>.Singleton.SetImageSprite(mImgHead, bean.t_avatar);
        setText(mTxtRank, mDatas[1].ToString());
        setText(mTxtName, bean.t_name);
        setText(mTxtCount, data.totalCount.ToString());
        // The win rate is printed as stored with a percent sign, so 55 shows as 55%.
        setText(mTxtWinRate, data.winRate + "%");
    }

    public override void onDestroy()
    {
        base.onDestroy();
        mImgHead = null;
        mTxtRank = null;
        mTxtName = null;
        mTxtCount = null;
        mTxtWinRate = null;
    }
}
