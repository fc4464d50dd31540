using Message;
using UnityEngine;

/// <summary>
/// Timed boxes: the stock and slot lists at login, starting a box in a slot and opening a slot;
/// every reply goes into TimeBoxData.
/// </summary>
public class BoxService : BaseService<BoxService>
{
    public override void initService()
    {
        base.initService();
        this.removeMsgReceiver<ResBoxList>(resBoxList);
        this.addMsgReceiver<ResBoxList>(resBoxList);
        this.removeMsgReceiver<ResUpdateBox>(resUpdateBox);
        this.addMsgReceiver<ResUpdateBox>(resUpdateBox);
        this.removeMsgReceiver<ResAddTimeBox>(resAddTimeBox);
        this.addMsgReceiver<ResAddTimeBox>(resAddTimeBox);
        this.removeMsgReceiver<ResOpenBoxRes>(resOpenBoxRes);
        this.addMsgReceiver<ResOpenBoxRes>(resOpenBoxRes);
    }

    /// <summary>
    /// Puts a box from the stock into a free slot to start its countdown.
    /// </summary>
    public void reqStartOpen(int boxId)
    {
        ReqStartOpen req = new ReqStartOpen();
        req.boxId = boxId;
        this.sendMessage(req);
    }

    /// <summary>
    /// Opens the box in a slot (hole ids start at 1); useMoneyOpen pays to skip the countdown.
    /// </summary>
    public void reqOpenBox(int holeId, bool useMoneyOpen)
    {
        ReqOpenBox req = new ReqOpenBox();
        req.holeId = holeId;
        req.useMoneyOpen = useMoneyOpen;
        this.sendMessage(req);
    }

    private void resBoxList(RMessage msg)
    {
        ResBoxList res = msg.deserialize<ResBoxList>();
        SingletonTemplate<TimeBoxData>.Singleton.AddBoxList(res.boxes);
        SingletonTemplate<TimeBoxData>.Singleton.AddTimeBoxList(res.timeBoxes);
    }

    private void resUpdateBox(RMessage msg)
    {
        ResUpdateBox res = msg.deserialize<ResUpdateBox>();
        SingletonTemplate<TimeBoxData>.Singleton.UpdateBox(res.box);
    }

    private void resAddTimeBox(RMessage msg)
    {
        ResAddTimeBox res = msg.deserialize<ResAddTimeBox>();
        SingletonTemplate<TimeBoxData>.Singleton.AddTimeBox(res.box);
    }

    private void resOpenBoxRes(RMessage msg)
    {
        ResOpenBoxRes res = msg.deserialize<ResOpenBoxRes>();
        SingletonTemplate<TimeBoxData>.Singleton.OpenBoxResult(res.holeId);
    }
}
