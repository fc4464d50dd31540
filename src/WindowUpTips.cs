/*
 * Pops up tip texts. Each onShow enqueues the string parameter and drains the queue, cloning the
 * ins_tips template at its position once for every string.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class WindowUpTips : BaseUIWindow
{
    private Queue<string> contents = new Queue<string>();
    private float timer = -2f;
    private float delay = 2f;
    protected override void cacheComponents()
    {
        base.cacheComponents();
    }

    protected override void clearComponents()
    {
        base.clearComponents();
    }

    protected override void addListeners()
    {
        base.addListeners();
    }

    protected override void onShow()
    {
        base.onShow();
        contents.Enqueue(mWinParam as string);
        CreateItem();
    }

    void CreateItem()
    {
        // The recursion ends when the queue is empty, so strings appear in the order they arrived.
        if (contents.Count == 0) return;
        timer = Time.time;
        Instantiate(contents.Dequeue());
        CreateItem();
    }

    void Instantiate(string content)
    {

        var ins = getComponent<UIInterface>("ins_tips");
        var go = GameObject.Instantiate<UIInterface>(ins);
        go.transform.SetParent(ins.transform.parent);
        go.transform.localEulerAngles = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.gameObject.SetActive(true);
        go.transform.localPosition = ins.transform.localPosition;
        go.setText("txt_content", content);
        // Each clone is destroyed delay + 1 seconds after it is created, which is 3 seconds with
        // the default delay.
        GameObject.Destroy(go.gameObject, delay + 1f);
    }
}
