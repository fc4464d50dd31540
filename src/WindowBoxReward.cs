/*
 * Reward popup for an opened box. On show it reads the gift list from PublicWindowManager, closing
 * at once if the list is empty, and lays out one copied item per gift in a centered row. It shakes
 * the closed box, then after openBoxDelay swaps to the open image, reveals the confirm button,
 * title and effect, and shows the items one by one.
 */
using DG.Tweening;
using Message;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class WindowBoxReward : BaseUIWindow
{
    UIInterface ins_item;
    const int itemuUnit = 142;
    List<BoxRewardItem> items;

    public WindowBoxReward()
    {

    }

    protected override void cacheComponents()
    {
        base.cacheComponents();
        ins_item = getComponent<UIInterface>("ins_item");
        items = new List<BoxRewardItem>();
    }
    protected override void clearComponents()
    {
        base.clearComponents();
        ins_item = null;
        items = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_sure", OnClickSure);
    }
    protected override void removeListeners()
    {
        base.removeListeners();
    }

    protected override void onShow()
    {
        base.onShow();
        SetInfo();
    }

    void SetInfo()
    {
        List<ResBagAddItemShow.ShowItem> list = SingletonTemplate<PublicWindowManager>.Singleton.giftList;
        int count = list.Count;
        if(count == 0)
        {
            onClose();
            return;
        }
        setImage("img_box", GetBoxImageName());
        // The shake starts at 0.2 seconds and lasts openBoxDelay minus 0.3, so with 0.8 it ends at
        // 0.7, before OpenBox runs.
        CoroutineManager.Singleton.delayedCall(0.2f,()=> {
            this.getComponent<RectTransform>("img_box").DOShakeAnchorPos(openBoxDelay - 0.3f, 30, 40);
        });
        CoroutineManager.Singleton.delayedCall(openBoxDelay, OpenBox);
        // This is half the row width, so items centered on 0 sit 142 apart: 3 items give 142 and x
        // values of -142, 0, 142; 2 items give 71 and x values of -71, 71.
        int offect = (count / 2) * itemuUnit - (count + 1)%2*itemuUnit/2;
        for (int i = 0; i < count; i++)
        {
            CreateItem(list[i], -offect + i * itemuUnit);
        }
    }

    void CreateItem(ResBagAddItemShow.ShowItem item, int offect_x)
    {
        Data.Beans.t_itemBean bean = BeanFactory.getItemBean(item.modelId);
        // Gifts with no item row are skipped, which leaves their slot in the row empty.
        if (bean == null) return;
        UIInterface copy = ins_item.CopyObject(false);
        BoxRewardItem itemUnit = new BoxRewardItem(copy);
        itemUnit.SetInfo(bean, item.count);
        items.Add(itemUnit);
        var tweenStepPosition = copy.GetComponent<TweenStepPosition>();
        // Tween steps 0 and 1 get this slot's x as their target while keeping their y, so the
        // prefab needs at least two steps.
        var data = tweenStepPosition.stepDatas[0];
        data.to = new Vector3(offect_x, data.to.y, 0);
        data = tweenStepPosition.stepDatas[1];
        data.to = new Vector3(offect_x, data.to.y, 0);
    }

    float openBoxDelay = 0.8f;
    void OpenBox()
    {
        setImage("img_box", GetBoxOpenImageName());
        setGameobjectActive("btn_sure", true);
        setGameobjectActive("obj_title", true);
        setGameobjectActive("obj_open_effect_a", true);
        CoroutineManager.Singleton.startCoroutine(PlayItemAnim());
        playUIAudio((int)e_audioType.UIOpenBoxSuccess);
    }

    IEnumerator PlayItemAnim()
    {
        foreach (var item in items)
        {
            item.Show();
            yield return new WaitForSeconds(0.1f);
        }
    }

    void OnClickSure()
    {
        playUIAudio((int)e_audioType.UIBoxOpenAswoff);
        onClose();
    }
    string GetBoxImageName()
    {
        // Box sprites come from the static WindowTimeBox.curOpenBox, with fixed default names when
        // it is null.
        if (WindowTimeBox.curOpenBox == null) return "bx_gb01";
        return WindowTimeBox.curOpenBox.t_icon;
    }
    string GetBoxOpenImageName()
    {
        if (WindowTimeBox.curOpenBox == null) return "bx_k_dj01";
        return WindowTimeBox.curOpenBox.t_icon_open;
    }
}
