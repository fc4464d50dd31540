/*
 * Draws one challenge level cell in the PVE level list: the level's icon, its name, and up to four
 * challenge markers. A marker is white when that challenge id is in the level's cleared list and
 * grey otherwise. Pressing the cell's button opens the challenge window with the same level data.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 挑战列表item
/// </summary>
public class UIChallengeItem : SampleUICell 
{
    private PVEChallengeLevelData cData;
    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_sure",OnClickSure);
    }
    protected override void onShow()
    {
        base.onShow();
        // The level data is the first entry passed when WindowPVE creates this cell.
        cData = mDatas[0] as PVEChallengeLevelData;
        SetInfo();
    }
    /// <summary>
    /// 设置信息
    /// </summary>
    void SetInfo()
    {
        setImage("img_icon", cData.iconName);       //关卡图标
        setText("txtName", cData.levelName);        //关卡名字

        GameObject obj = getGameobject("img_star4");//多余的小怪头像
        // The fourth marker shows only for levels with more than three challenges.
        bool actived = cData.beans.Count > 3;
        if (obj.activeSelf != actived)
            obj.SetActive(actived);

        Color pngray = new Color(0.5f, 0.5f, 0.5f, 1);  //灰色
        Color color = Color.white;

        //设置小怪头象
        //当关卡小怪数量大于4时，只显示前4个
        for (int i = 0; i < cData.beans.Count; i++)
        {
            if (i >= 4)
                break;
            string imageName = "img_star" + (i + 1);
            // A null cleared list means nothing is cleared yet, so every shown marker is grey.
            if (cData.challengeList == null)
            {
                getComponent<Image>(imageName).color = pngray;
                continue;
            }
            int id = cData.beans[i].t_id;
            getComponent<Image>(imageName).color = (cData.challengeList.Contains(id)) ? color: pngray;
        }
    }

    /// <summary>
    /// 点击组队按钮
    /// </summary>
    void OnClickSure()
    {
        
        SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowPVEChallenge, cData, UILayout.Center, UILayer.Popup);
    }
}
