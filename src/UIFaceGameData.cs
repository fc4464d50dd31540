/*
 * Fills the game-stats panel. Init casts its parameter to ResLookPlayerInfo and passes it to
 * setValue, which writes total games, win rate, MVP, help and ace counts into named text fields.
 */
using Data;
using Message;
using UnityEngine;
using UnityEngine.UI;

public class UIFaceGameData : UIInterfaceItem
{
    public UIFaceGameData(UIInterface ins) : base(ins)
    {
    }

    public override void Init(object param)
    {
        base.Init(param);
        setValue(param as ResLookPlayerInfo);
    }

    public void setValue(ResLookPlayerInfo res)
    {
        setText("txtGameNum",res.totalCount+"");
        // A win rate of 55 shows as "55%".
        setText("txtWinRate",string.Format("{0}%",res.winRate));
        setText("txtMvp",res.mvp + "");
        setText("txtSaveTeammate", res.help + "");
        setText("txtKillNum", res.ace + "");
    }
}
