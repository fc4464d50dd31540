/*
 * Displays one camp's score; the camp background is reloaded only when the camp changes, while the
 * score text updates on every Init.
 */
using Message;
using UnityEngine;

public class UIBattlingScoreItem : UIInterfaceItem
{
    int camp = -1;

    public UIBattlingScoreItem(UIInterface ins) : base(ins)
    {
    }

    public override void Init(object param)
    {
        ResUpdateBattleInfo.ScoreInfo info = param as ResUpdateBattleInfo.ScoreInfo;
        if (camp != info.camp)
        {
            camp = info.camp;
            setImage("img_bg", SingletonTemplate<MapPlayerCampTools>.Singleton.GetCampScoreUIName(camp));
        }
        setText("txt_score", info.score.ToString());
    }
}
