/*
 * Holds the scene's actors in one list and finds the main player among them by the logged-in role
 * id. Each id is added once. Each frame, update ticks living actors and destroys and drops dead
 * ones. removePlayer and clear destroy actors as they leave the list.
 */
using System.Collections.Generic;
public class PlayerManager : SingletonTemplate<PlayerManager>
{
    /// <summary>
    /// 主角的引用
    /// </summary>
    private ActorPlayer mainPlayer;


    private List<Actor> mPlayers = new List<Actor>();

    public ActorPlayer MainPlayer
    {
        get
        {
            // The reference is cached only once found. While no actor matches the role id it stays
            // null and the search repeats on each access; clear resets it.
            if (mainPlayer == null)
            {
                mainPlayer = getPlayer(Facade.PlayerInfo.roleId) as ActorPlayer;
            }
            return mainPlayer;
        }
    }

    /// <summary>
    /// 根据获取玩家玩家id获取Actor
    /// </summary>
    /// <param name="playerId"></param>
    /// <returns></returns>
    public Actor getPlayer(long playerId)
    {
        // Returns null when no actor has that id.
        return mPlayers.Find(value => value.getActorId() == playerId); ;
    }

    /// <summary>
    /// 添加玩家
    /// </summary>
    /// <param name="player"></param>
    public void addPlayer(Actor player)
    {
        long id = player.getActorId();
        // Ids stay unique in the list: a second actor with an existing id is logged and not added.
        if (mPlayers.Find((value) => value.getActorId() == id) != null)
        {
            Logger.err("重复添加Player: " + player.getActorId());
            return;
        }

        mPlayers.Add(player);
    }

    /// <summary>
    /// 删除玩家
    /// </summary>
    public void removePlayer(long playerId)
    {
        Actor actor = mPlayers.Find(value => value.getActorId() == playerId);
        if (actor != null)
        {
            actor.destoryMe();
            mPlayers.Remove(actor);
        }
    }


    public void update()
    {
        for (int i = 0; i < mPlayers.Count; i++)
        {
            if (mPlayers[i].isDead())
            {
                mPlayers[i].destoryMe();
                mPlayers.RemoveAt(i);
                // Stepping i back keeps the element that moved into slot i from being skipped.
                // With [A dead, B], A is removed at i=0, i becomes -1, then 0 again, and B is
                // updated.
                i--;
            }
            else
            {
                mPlayers[i].update();
            }
        }
    }

    /// <summary>
    /// 清除数据
    /// </summary>
    public void clear()
    {
        for (int i = 0; i < mPlayers.Count; i++)
        {
            mPlayers[i].destoryMe();
        }
        mainPlayer = null;
        mPlayers.Clear();
    }

    /// <summary>
    /// 获取同类Actor（相同枚举)
    /// </summary>
    /// <returns></returns>
    public List<Actor> getActors(ActorType type)
    {
        // A new list is built on every call, unlike getAllActor.
        List<Actor> rstList = new List<Actor>();
        foreach (Actor actor in mPlayers)
        {
            if (actor.isActorType(type))
            {
                rstList.Add(actor);
            }
        }
        return rstList;
    }

    /// <summary>
    /// 获取场景内所有玩家和怪物
    /// </summary>
    /// <returns></returns>
    public List<Actor> getAllActor()
    {
        // Returns the manager's own list, not a copy, so changes made by a caller change what
        // update and getPlayer see.
        return mPlayers;
    }
}
