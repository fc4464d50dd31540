/*
 * Shows one row of growup levels and lets the player choose which level's tasks are listed. onShow
 * takes the level list from the cell data and fills one child UIInterface per level, with a sprite
 * that marks the level as reached or not yet reached. A click goes through onBtnLevel, which
 * writes the chosen level into the shared TaskService grouwpLevel property. Every shown row
 * listens to that property and redraws its highlight in setChooseImg.
 */
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;

public class CellGrowupTask : SampleUICell
{
    List<int> levelList;

    protected override void addListeners()
    {
        base.addListeners();

        // Each row stays subscribed while it lives, so a pick in one row also clears the highlight
        // in the other rows.
        SingletonTemplate<TaskService>.Singleton.grouwpLevel.addListener(setChooseImg);
    }

    protected override void removeListeners()
    {
        base.removeListeners();

        SingletonTemplate<TaskService>.Singleton.grouwpLevel.removeListener(setChooseImg);
        
    }

    protected override void onShow()
    {
        base.onShow();

        if (mDatas != null && mDatas[0] is List<int>)
        {
            levelList = mDatas[0] as List<int>;
        }
        init();
    }

    void init()
    {
        for(int i = 0; i < levelList.Count; i++)
        {
            // Copies the index so each button lambda captures its own slot; a C# for-loop variable
            // is shared by all iterations, so the lambdas would otherwise all read
            // levelList.Count.
            var j = i;
            UIInterface ins = this.getComponent<UIInterface>(j);
            ins.setText(1, levelList[j].ToString());

            if(levelList[j] <= SingletonTemplate<PlayerInfo>.Singleton.level)
            {
                ins.setImage(0, "atlas_task;rw-gk01");
            }
            else
            {
                ins.setImage(0, "atlas_task;rw-gk03");
            }
            ins.addButtonListener(0, ()=> {

                onBtnLevel(levelList[j]);
            });
        }

        setChooseImg(SingletonTemplate<TaskService>.Singleton.grouwpLevel.getProperty());
    }

    void onBtnLevel(int level)
    {
        // Clicking the level that is already chosen does nothing, so the property and its
        // listeners don't fire again.
        if (level == SingletonTemplate<TaskService>.Singleton.grouwpLevel.getProperty())
        {
            return;
        }

        // A level above the player's level is refused with a tip that includes that level.
        if (SingletonTemplate<PlayerInfo>.Singleton.level < level)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(string.Format("达到{0}级才能开启任务哦~", level));
            return;
        }

        SingletonTemplate<TaskService>.Singleton.grouwpLevel.setProperty(level);
    }

    void setChooseImg(int i)
    {
        // Hidden rows skip redrawing; init calls this again when the row is shown.
        if (getDisplayState() == false)
            return;

        // The chosen level belongs to another row, so every slot here falls back to its reached or
        // unreached sprite.
        if (levelList.Contains(i) == false)
        {
            for(int j = 0; j < levelList.Count; j ++)
            {
                if (SingletonTemplate<PlayerInfo>.Singleton.level >= levelList[j])
                {
                    this.getComponent<UIInterface>(j).setImage(0, "atlas_task;rw-gk01");
                }
                else
                {
                    this.getComponent<UIInterface>(j).setImage(0, "atlas_task;rw-gk03");
                }
            }
            return;
        }

        foreach (int level in levelList)
        {
            // IndexOf turns a level back into its slot; WindowGrowupTask fills each row with
            // distinct levels. Example: levels 6 to 10, player level 7, chosen 7: slot 1 gets the
            // chosen sprite, slot 0 the reached one and slots 2 to 4 the unreached one.
            var index = levelList.IndexOf(level);
            if (level == i)
            {
                this.getComponent<UIInterface>(index).setImage(0, "atlas_task;rw-gk02");
            }
            else
            {
                if(SingletonTemplate<PlayerInfo>.Singleton.level >= level)
                {
                    this.getComponent<UIInterface>(index).setImage(0, "atlas_task;rw-gk01");
                }
                else
                {
                    this.getComponent<UIInterface>(index).setImage(0, "atlas_task;rw-gk03");
                }
            }
        }
    }
}
