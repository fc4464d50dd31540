/*
 * Child window that lists the player's recent battle reports, one CellFightRecordData per
 * BattleReport, in a vertical container. onShow binds initWin to
 * PlayerService.resBattleReportInfo, so the list is built from that property's report.
 */
using System.Collections.Generic;
using UnityEngine;
using Message;

// 最近战斗窗口
public class WindowFightRecorded : BaseUIChildWindow
{
    private SampleContainer mContainerVertical;
    private GameObject mCellFightRecordData;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mContainerVertical = getComponent<SampleContainer>(0);
        mCellFightRecordData = getGameobject(1);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mContainerVertical = null;
        mCellFightRecordData = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
    }

    protected override void onShow()
    {
        base.onShow();
        bindProperty<ResBattleReport>(PlayerService.Singleton.resBattleReportInfo, initWin);
    }

    void initWin(ResBattleReport res)
    {
        List<BattleReport> fightList = res.report;
        // An empty report hides the template row and shows a tip instead of building an empty
        // list.
        if (fightList.Count == 0)
        {
            mCellFightRecordData.SetActive(false);
            PublicWindowManager.Singleton.openTipWindow("玩家还没有参与任何模式的战斗哦", 2.0f);
            return;
        }
        List<SampleCell> fightCellList = new List<SampleCell>();
        foreach (var item in fightList)
        {
            SampleCell selectableRecord = SampleCell.create<CellFightRecordData>(mCellFightRecordData, this, null, item);
            fightCellList.Add(selectableRecord);
        }

        mContainerVertical.setDatas(fightCellList);
        mContainerVertical.display();
        // The template is hidden after cloning so that only the created cells remain visible.
        mCellFightRecordData.SetActive(false);
    }
}
