/*
 * Scrolls queued notices from PublicWindowManager.msgQueue one after another. Each message gets a
 * clone of the content text that is tweened for 3 seconds, its completion dequeues the next
 * message, and an empty queue closes the window.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WindowRollNotifier : BaseUIWindow
{

    private Text txtContent;
    private bool mIsPlaying = false;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        txtContent = getComponent<Text>("content");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        txtContent = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
    }

    protected override void onShow()
    {
        base.onShow();
        playNotice();
    }

    private void playNotice()
    {
        if (!mIsPlaying)
        {
            playMoveAnimation();
        }
    }

    private void playMoveAnimation()
    {
        if (SingletonTemplate<PublicWindowManager>.Singleton.msgQueue.Count > 0)
        {
            CreateText(SingletonTemplate<PublicWindowManager>.Singleton.msgQueue.Dequeue());
        }
        else {
            mIsPlaying = false;
            onClose();
        }
    }

    private void CreateText(string content)
    {
        Text temp = GameObject.Instantiate(txtContent);
        temp.transform.SetParent(txtContent.transform.parent);
        temp.gameObject.SetActive(true);
        temp.transform.localEulerAngles = Vector3.zero;
        temp.transform.localScale = Vector3.one;
        temp.text = content;
        RectTransform rectTransform = temp.GetComponent<RectTransform>();
        // The end x is found by placing the clone at anchored x = -preferredWidth and reading its
        // local x, so a 400-wide text ends with its pivot 400 left of its anchor. The clone then
        // restarts from the template's local position.
        float x = -temp.preferredWidth;
        temp.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(x, 0, 0);
        x = temp.transform.localPosition.x;
        temp.transform.localPosition = txtContent.transform.localPosition;
        // Ease.Linear keeps the scroll speed constant over the 3 seconds.
        Tweener moveTween = rectTransform.DOLocalMoveX(x, 3).SetEase(Ease.Linear);
        moveTween.OnComplete(MoveComplete);
    }
    private void MoveComplete()
    {
        playMoveAnimation();
    }

}
