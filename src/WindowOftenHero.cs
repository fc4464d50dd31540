/*
 * Child window that shows the most-used heroes from PlayerService.resHeroReportInfo as a
 * horizontal row of CellOftenHero cells, keeping the report's order and giving each cell its rank.
 */
using Data.Containers;
using Message;
using System.Collections.Generic;
using UnityEngine;

// 最常使用角色
public class WindowOftenHero : BaseUIChildWindow
{
    private SampleContainer mContainerHorizon;
    private GameObject mCellOftenHero;

    #region physical
    protected override void cacheComponents()
    {
        base.cacheComponents();
        mContainerHorizon = getComponent<SampleContainer>(0);
        mCellOftenHero = getGameobject(1);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mContainerHorizon = null;
        mCellOftenHero = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
    }
    #endregion
    protected override void onShow()
    {
        base.onShow();
         
        bindProperty<ResHeroReport>(PlayerService.Singleton.resHeroReportInfo, initWindow);
    }

    void initWindow(ResHeroReport res)
    {
        List<MostUsedHero> heroList = res.mostUsedHero;
        // With no heroes the template is hidden and nothing is displayed; unlike the battle list,
        // no tip is shown.
        if (heroList.Count == 0)
        {
            mCellOftenHero.SetActive(false);
            return;
        }

        List<SampleCell> heroCellList = new List<SampleCell>();

        for (int i = 0; i < heroList.Count; i++)
        {
            // Rank is 1-based: the first hero (i = 0) gets 1, the third (i = 2) gets 3.
            int sortNumber = i + 1;
            SampleCell selectableHero = SampleCell.create<CellOftenHero>(mCellOftenHero, this, null, heroList[i], sortNumber);
            heroCellList.Add(selectableHero);
        }
        mContainerHorizon.setDatas(heroCellList);
        mContainerHorizon.display();
        // The template is hidden after cloning so that only the ranked cells show.
        mCellOftenHero.SetActive(false);
    }
}
