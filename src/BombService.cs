/*
 * Sends unlock and smelt requests by bubble id and applies the server's replies to the player's
 * hero data. The login list is added in one batch, an unlock adds one bubble, and a smelt updates
 * its remaining time and level. Unlock and smelt replies then dispatch an event that carries only
 * the bubble id.
 */
using Message;
using UnityEngine;

/// <summary>
/// Bubble (bomb) ownership: the login list, unlocking a bubble and smelting it to the next level.
/// </summary>
public class BombService : BaseService<BombService>
{
    public override void initService()
    {
        base.initService();
        // Each receiver is removed before it is added, so running initService again leaves one
        // registration per handler instead of two.
        this.removeMsgReceiver<ResBombList>(resBombList);
        this.addMsgReceiver<ResBombList>(resBombList);
        this.removeMsgReceiver<ResOpenBombLock>(resOpenBombLock);
        this.addMsgReceiver<ResOpenBombLock>(resOpenBombLock);
        this.removeMsgReceiver<ResSmelt>(resSmelt);
        this.addMsgReceiver<ResSmelt>(resSmelt);
    }

    public void reqSmelt(int bombId)
    {
        ReqSmelt req = new ReqSmelt();
        req.id = bombId;
        this.sendMessage(req);
    }

    public void reqOpenBombLock(int bombId)
    {
        ReqOpenBombLock req = new ReqOpenBombLock();
        req.id = bombId;
        this.sendMessage(req);
    }

    private void resBombList(RMessage msg)
    {
        ResBombList res = msg.deserialize<ResBombList>();
        SingletonTemplate<PlayerInfo>.Singleton.playerHero.AddPopoList(res.bombs);
    }

    private void resOpenBombLock(RMessage msg)
    {
        ResOpenBombLock res = msg.deserialize<ResOpenBombLock>();
        SingletonTemplate<PlayerInfo>.Singleton.playerHero.AddBomb(res.bomb);
        // The event goes out after the hero data has changed, so listeners handling it already see
        // the new bubble.
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(500002, res.bomb.id);
    }

    private void resSmelt(RMessage msg)
    {
        ResSmelt res = msg.deserialize<ResSmelt>();
        SingletonTemplate<PlayerInfo>.Singleton.playerHero.UpdateBomb(res.bomb.id, res.bomb.reminTime, res.bomb.level);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(500003, res.bomb.id);
    }
}
