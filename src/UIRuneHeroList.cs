/*
 * Builds the horizontal hero list from the player's permanent heroes and keeps one hero selected
 * at a time. Every cell shares one XProperty, so a click in any cell lands in OnSelectItem. That
 * method clears the previous cell's highlight, marks the new cell and forwards the hero id to the
 * callback given by AddEvent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIRuneHeroList: UIInterfaceItem
{
    Action<int> onSelect;
    XProperty<UIRuneHeroCell> onSelectItem;

    public UIRuneHeroCell lastCell;

    public UIRuneHeroList(UIInterface ins, BaseUIWindow window) : base(ins, window)
    {
        onSelectItem = new XProperty<UIRuneHeroCell>();
        onSelectItem.addListener(OnSelectItem);

      
    }

    /// <summary>
    /// param must be a boxed int hero id. When no hero matches, the first cell is selected; with no
    /// heroes, nothing is selected. AddEvent must run before Init for this first selection to reach
    /// the callback.
    /// </summary>
    public override void Init(object param)
    {
        int selectId = (int)param;

        SampleHorizonContainer svContaimer = getComponent<SampleHorizonContainer>("com_heroList");
        GameObject cell = getGameobject("cel_hero");
        List<PlayerHeroData> heroDatas = PlayerInfo.Singleton.playerHero.GetPermanentHero();
        SampleCell tempSelect = null;

        List<SampleCell> cells = new List<SampleCell>(heroDatas.Count);
        foreach (PlayerHeroData data in heroDatas)
        {
            SampleCell sc = SampleCell.create<UIRuneHeroCell>(cell, baseWindow, null, new object[] { data, onSelectItem });
            cells.Add(sc);
            if (data.heroId == selectId)
            {
                tempSelect = sc;
            }
        }
        svContaimer.setDatas(cells);
        svContaimer.display();

        if (tempSelect == null && cells.Count > 0)
        {
            tempSelect = cells[0];
        }

        if (tempSelect != null)
        {
            OnSelectItem(tempSelect.GetCellUI<UIRuneHeroCell>());
        }
       
    }

    void OnSelectItem(UIRuneHeroCell cell)
    {
        if (lastCell != null)
        {
            lastCell.CancelSelect();
        }
        cell.OnSelect();
        lastCell = cell;

        if (onSelect != null)
        {
            onSelect(cell.heroData.heroId);
        }
    }

   public  void AddEvent(Action<int> onSelect)
    {
        this.onSelect = onSelect;
    }
}
