/*
 * Shows a short text tip from the Hashtable parameter's "content" entry and closes it after the
 * "time" entry, which is read as a whole number of seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WindowTipNotifier : BaseUIWindow
{

    private Image imgNormalBG;
    private Text textNormalContent;
    private Hashtable hashTable;
    private string content;
    private float time;
    private long notifyId;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        imgNormalBG = getComponent<Image>("normal/imgNormalBG");
        textNormalContent = getComponent<Text>("normal/textNormalContent");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        imgNormalBG = null;
        textNormalContent = null;
        hashTable = null;
    }

    protected override void onShow()
    {
        base.onShow();
        if (mWinParam != null && mWinParam is Hashtable)
        {
            hashTable = mWinParam as Hashtable;
        }
        content = hashTable.HashToString("content");
        time = hashTable.HashToInt("time");
        showNotify(content, time);
    }

    private void showNotify(string content, float time = 2f)
    {
        // Empty content is logged, and the method returns before any close is scheduled.
        if (StringExtension.isNullOrEmpty(content))
        {
            Logger.err("弹窗内容为空!!!!!!!!!!!!");
            return;
        }
        textNormalContent.enabled = true;
        textNormalContent.text = content;
        // The text is widened to its preferred width plus 100 and the background to that width
        // plus 300, with heights unchanged. A preferred width of 200 gives 300 and 500.
        textNormalContent.rectTransform.sizeDelta = new Vector2(textNormalContent.preferredWidth + 100, textNormalContent.rectTransform.sizeDelta.y);
        imgNormalBG.rectTransform.sizeDelta = new Vector2(textNormalContent.preferredWidth + 300, imgNormalBG.rectTransform.sizeDelta.y);
        // A pending close from an earlier tip is cancelled, so only the latest timer closes the
        // window.
        stopCoroutine(notifyId);
        notifyId = delayCall(time, onClose);
    }
}
