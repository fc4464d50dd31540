/*
 * Relays rune messages between the server and RuneSystem.Singleton. Each reply handler decodes its
 * message and passes the data to a single RuneSystem method. The req methods send sell, insert,
 * remove and unlock requests. No rune state is kept in this class, so RuneSystem changes only when
 * the server's reply arrives.
 */
using Message;
using System.Collections.Generic;


//符文系统
public class RuneService : BaseService<RuneService>
{

    public override void initService()
    {
        base.initService();

        // Each receiver is removed before it is added so repeated initialization keeps one handler
        // per type.
        removeMsgReceiver<ResRuneBagInfo>(resRuneBagInfo);
        addMsgReceiver<ResRuneBagInfo>(resRuneBagInfo);

        removeMsgReceiver<ResUpdateSune>(resUpdateSune);
        addMsgReceiver<ResUpdateSune>(resUpdateSune);

        removeMsgReceiver<ResUpdateHeroRune>(resUpdateHeroRune);
        addMsgReceiver<ResUpdateHeroRune>(resUpdateHeroRune);

        removeMsgReceiver<ResUnLockRuneRes>(resUnLockRuneRes);
        addMsgReceiver<ResUnLockRuneRes>(resUnLockRuneRes);
    }

    private void resUnLockRuneRes(RMessage rMsg)
    {
        var res = rMsg.deserialize<ResUnLockRuneRes>();
        RuneSystem.Singleton.UnlockRuneUnit(res.heroId, res.holeId);
    }

    private void resUpdateHeroRune(RMessage rMsg)
    {
        var res = rMsg.deserialize<ResUpdateHeroRune>();

        // Builds a holeId-to-runeId map from the reply's holes, so that, for example, holes (1,
        // 50) and (2, 0) become {1: 50, 2: 0}. Dictionary.Add throws if the same holeId appears
        // twice.
        Dictionary<int,int> dic = new Dictionary<int, int>();
        foreach (var hole in res.holes)
        {
            dic.Add(hole.holeId,hole.runeId);
        }
        RuneSystem.Singleton.UpdateRunePage(res.heroId, dic);

    }

    private void resRuneBagInfo(RMessage rMsg)
    {
        var res = rMsg.deserialize<ResRuneBagInfo>();
        // Passes the whole rune list as the bag contents, while resUpdateSune passes a list to
        // UpdateRune.
        RuneSystem.Singleton.SetRuneBagData(res.runes);
    }

    private void resUpdateSune(RMessage rMsg)
    {
        var res = rMsg.deserialize<ResUpdateSune>();
        RuneSystem.Singleton.UpdateRune(res.runes);
    }

    public void reqSellSune(int runeId,int count)
    {
        var req = new ReqSellSune();
        req.runeId = runeId;
        req.count = count;

        sendMessage(req);
    }

    public void reqSellSuneMore(List<int> runeIds)
    {
        var req = new ReqSellSuneMore();
        // One request sells every listed rune; unlike reqSellSune, no count is sent per id.
        req.runeIds.AddRange(runeIds);

        sendMessage(req);
    }


    public void reqInsertSune(int heroId,int holeId,int runeId)
    {
        var req = new ReqInsertSune();
        req.heroId = heroId;
        req.holeId = holeId;
        req.runeId = runeId;

        sendMessage(req);
    }

    //批量取消请求
    public void reqCancellSune(int heroId, List<int> holeId)
    {
        var req = new ReqCancellSune();
        // All listed holes belong to the single heroId, so clearing several heroes takes one
        // request each.
        req.holeIds.AddRange(holeId);
        req.heroId = heroId;

        sendMessage(req);
    }

    public void reqUnLockRune(int heroId,int holdId)
    {
        var req = new ReqUnLockRune();
        // The holdId parameter is written to the message's holeId field.
        req.holeId = holdId;
        req.heroId = heroId;

        sendMessage(req);
    }
}
