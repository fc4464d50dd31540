/*
 * Shows one score panel per camp, each cloned from one of two hidden templates. SetInfo first
 * makes sure the player's own camp has a panel from the left template. It then updates panels that
 * exist and creates the rest, alternating templates and starting with the right one. Panels are
 * keyed by camp and nothing here removes them.
 */
using Message;
using System.Collections.Generic;
using UnityEngine;

public class UIBattlingScore : UIInterfaceItem
{
    UIInterface ins_leftItem;
    UIInterface ins_rightItem;
    Dictionary<int, UIBattlingScoreItem> scoreItems = new Dictionary<int, UIBattlingScoreItem>();

    public UIBattlingScore(UIInterface ins) : base(ins)
    {
        ins_leftItem = getComponent<UIInterface>("ins_leftItem");
        ins_rightItem = getComponent<UIInterface>("ins_rightItem");
        ins_leftItem.gameObject.SetActive(false);
        ins_rightItem.gameObject.SetActive(false);
    }

    public void SetInfo(ResUpdateBattleInfo res)
    {
        int selfCamp = SingletonTemplate<MapPlayerCampTools>.Singleton.selfCamp;
        // Done before the main loop so the own camp gets the left template whatever its place in
        // res.infos.
        if (!scoreItems.ContainsKey(selfCamp))
        {
            foreach (var info in res.infos)
            {
                var camp = info.camp;
                if (camp == selfCamp)
                {
                    UIBattlingScoreItem item = CreateItem(ins_leftItem, info);
                    scoreItems.Add(camp, item);
                    break;
                }
            }
        }
        // index counts only newly created panels: the 1st uses the right template, the 2nd the
        // left, the 3rd the right.
        int index = 1;

        foreach (var info in res.infos)
        {
            var camp = info.camp;
            if (scoreItems.ContainsKey(camp))
            {
                scoreItems[camp].Init(info);
            }
            else
            {
                UIInterface ins = null;
                if (index % 2 == 0)
                {
                    ins = ins_leftItem;
                }
                else
                {
                    ins = ins_rightItem;
                }
                var item = CreateItem(ins, info);
                scoreItems.Add(camp, item);
                index++;
            }
        }
    }
	
	private UIBattlingScoreItem CreateItem(UIInterface ins, object param)
	{
        // The clone goes under the template's parent with position, rotation and scale reset
        // before it is shown.
        var clone = UIInterface.Instantiate(ins);
        clone.transform.SetParent(ins.transform.parent);
        clone.transform.localPosition = Vector3.zero;
        clone.transform.localEulerAngles = Vector3.zero;
        clone.transform.localScale = Vector3.one;
        clone.gameObject.SetActive(true);
        // Each new clone is moved ahead of all earlier siblings, the templates included.
        clone.transform.SetAsFirstSibling();
        UIBattlingScoreItem item = new UIBattlingScoreItem(clone);
        item.Init(param);
        return item;
	}

    public void Hide()
    {
        mInterface.gameObject.SetActive(false);
    }
}
