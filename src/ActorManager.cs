/*
 * Keeps a registry of actors keyed by a long id and answers queries over it: lookup by id, nearest
 * actor by horizontal (Y-ignored) distance, and filtered or distance-sorted lists by type, camp,
 * relationship or template. create builds one of three concrete actor kinds, attaches the model,
 * initializes it and, if asked, passes it to PlayerManager; create itself never calls add. update
 * ticks every stored actor and prunes null entries. remove and clear call destoryMe on each actor
 * before dropping it from the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ActorManager : SingletonTemplate<ActorManager> {

  /// <summary>
  /// Read by EnemyPlayer; with the default 0 that property returns null unless an actor is stored
  /// under id 0.
  /// </summary>
  public long EnemyPlayerId = 0;

  /// <summary>
  /// Keyed by getActorId(); add refuses a second actor with the same key, and values can be null,
  /// which update prunes.
  /// </summary>
  private Dictionary<long, ActorBase> mActors;
  /// <summary>
  /// Written by add with the id of the most recently added actor of type Player (not
  /// MainCityPlayer); MainPlayer uses it only while PlayerInfo.roleId is 0.
  /// </summary>
  private long mMainPlayerId = 0;
  public ActorManager()
  {
    mActors = new Dictionary<long, ActorBase>();
  }

  public ActorPlayer MainPlayer
  {
    // The as-cast yields null both when no actor has that id and when the stored actor is not an
    // ActorPlayer.
    get
    {
      if (SingletonTemplate<PlayerInfo>.Singleton.roleId == 0)
      {
        return get(mMainPlayerId) as ActorPlayer;
      }
      else
      {
        return get(SingletonTemplate<PlayerInfo>.Singleton.roleId) as ActorPlayer;
      }
    }
  }

  public ActorPlayer EnemyPlayer
  {
    get
    {
      return get(this.EnemyPlayerId) as ActorPlayer;
    }
  }
  /// <summary>
  /// TryGetValue leaves ret as null when the id is not registered, so a missing id returns null.
  /// </summary>
  public ActorBase get(long actorId)
  {
    ActorBase ret = null;
    mActors.TryGetValue(actorId, out ret);
    return ret;
  }

  public Actor create(int templateId, ActorType type, ActorCamp camp, GameObject model, ActorParam instanceData, long actorId = 0, bool addToManager = true)
  {
    Actor ret = null;

    // An actorId of 0 asks IdAssginer for a fresh id, so 0 cannot be used as an explicit id.
    actorId = actorId == 0 ? IdAssginer.getId(IdAssginer.IdType.ActorId) : actorId;
    // The camp given to each constructor follows the type: CampPlayer for MainCityPlayer and
    // Player, CampEnemy for EnemyPlayer.
    switch (type)
    {
      case ActorType.MainCityPlayer:
        ret = new ActorPlayer(templateId, type, ActorCamp.CampPlayer, actorId);
        break;

      case ActorType.Player:
        ret = new NetPlayer(templateId, type, ActorCamp.CampPlayer, actorId);
        break;

      case ActorType.EnemyPlayer:
        ret = new NetPlayer(templateId, type, ActorCamp.CampEnemy, actorId);
        break;

      default:
        Logger.err("未知的实体类型: " + type);
        return null;
    }

    // The model is attached before initialize; if initialize fails, null is returned and
    // PlayerManager never sees the actor.
    ret.ChangeShowObj(model);

    if (!ret.initialize(instanceData))
    {
      Logger.err("实体初始化失败!");
      return null;
    }

	// Runs only after a successful initialize.
	ret.initalizeComplated();
	
    if (addToManager) //直接加进角色管理器中
    {
      SingletonTemplate<PlayerManager>.Singleton.addPlayer(ret);
    }
	
    return ret;
  }

  /// <summary>
  /// destoryMe runs here and, if the actor is registered, again inside remove.
  /// </summary>
  public void destory(ActorBase actor)
  {
    actor.destoryMe();
    remove(actor);
    actor = null;
  }

  /// <summary>
  /// A null actor is logged and ignored; a duplicate id logs a warning and keeps the existing
  /// entry. Example: adding Player actors 5 then 9 leaves mMainPlayerId at 9.
  /// </summary>
  public void add(ActorBase actor)
  {
    if (actor == null)
    {
      Logger.err("待添加到实体管理器中的实体为null");
      return;
    }
    if (!mActors.ContainsKey(actor.getActorId()))
    {
      mActors.Add(actor.getActorId(), actor);
      if (actor.getActorType() == ActorType.Player)
      {
        mMainPlayerId = actor.getActorId();
      }
    }
    else
    {
      Logger.wrn("重复添加实体: " + actor.getActorId());
    }

  }

  /// <summary>
  /// A null actor does nothing; an unregistered actor only logs a warning and is not destroyed.
  /// </summary>
  public void remove(ActorBase actor)
  {
    if (actor != null)
    {
      if (!mActors.ContainsKey(actor.getActorId()))
      {
        Logger.wrn("待移除的实体不在实体管理器中：" + actor.getActorId());
        return;
      }
      actor.destoryMe();
      mActors.Remove(actor.getActorId());
      actor = null;
    }
  }

  public void update()
  {
    ActorBase actor;
	// Indexes run downward, so an entry dropped at the current index does not shift the ones still
	// to visit.
	for (int i = mActors.Count - 1; i >= 0; --i)
	{
		// Guards against entries removed by an earlier actor.update in this loop: with 3 entries,
		// if the update at i=2 removes two others, Count becomes 1, i=1 is skipped and i=0 still
		// runs.
		if (mActors.Count <= i)
		{
			continue;
		}
		var node = mActors.ElementAt(i);
		if (node.Value == null)
		{
			mActors.Remove(node.Key);
			continue;
		}
		actor = node.Value;
		actor.update();
	}
  }

  /// <summary>
  /// Skips null and dead actors; returns null with far left at float.MaxValue when nothing matches.
  /// The strict &lt; keeps the first actor found on equal distances.
  /// </summary>
  public ActorBase getNearestActor(Vector3 pos, ActorType type, out float far)
  {
    ActorBase rel = null;
    far = float.MaxValue;
    foreach (ActorBase actor in mActors.Values)
    {
      if (actor == null || actor.isDead())
      {
        continue;
      }
      if (actor.getActorType() != type)
      {
        continue;
      }

      float dis = Tools.distanceIgnoreY(actor.TransformExt.position, pos);
      if (dis < far)
      {
        rel = actor;
        far = dis;
      }
    }
    return rel;
  }

  /// <summary>
  /// The relationship is asked from each candidate toward the given camp; actors without a
  /// TransformExt are skipped, and excludeDamage also skips CampDamageable actors.
  /// </summary>
  public ActorBase getNearestEnemyActor(Vector3 pos, ActorCamp camp, out float far, bool excludeDamage = false)
  {
    ActorBase rel = null;
    far = float.MaxValue;
    foreach (ActorBase actor in mActors.Values)
    {
      if (actor == null || actor.TransformExt == null || actor.isDead())
      {
        continue;
      }

      if (excludeDamage && actor.isCampOf(ActorCamp.CampDamageable))
      {
        continue;
      }

      var rela = actor.getRelationShip(camp);
      if (rela != Relationship.Enemy)
        continue;

      float dis = Tools.distanceIgnoreY(actor.TransformExt.position, pos);
      if (dis < far)
      {
        rel = actor;
        far = dis;
      }
    }
    return rel;
  }

  public ActorBase getNearestEnemyPlayer(ActorBase self, int maxDistance, out float far, out bool flag, bool excludeDamage = false)
  {
    flag = false;
    // self and its TransformExt are dereferenced without a check, so both must be non-null.
    var pos = self.TransformExt.position;
    ActorCamp camp = self.getCamp();
    ActorBase rel = null;
    far = float.MaxValue;
    foreach (ActorBase actor in mActors.Values)
    {
      if (actor == null || actor.TransformExt == null || actor.isDead())
      {
        continue;
      }

      if (excludeDamage && actor.isCampOf(ActorCamp.CampDamageable))
      {
        continue;
      }

      Relationship rela = actor.getRelationShip(camp);
      if (rela != Relationship.Enemy)
        continue;

      float dis = Tools.distanceIgnoreY(actor.TransformExt.position, pos);
      // When both sides are ActorPlayer and maxDistance is positive, the first enemy with dis *
      // 10000 <= maxDistance wins at once with flag true, even if a closer one comes later; e.g.
      // maxDistance 30000 accepts any dis up to 3.
      if (self is ActorPlayer && actor is ActorPlayer && maxDistance > 0 && dis * 10000 <= maxDistance)
      {
        rel = actor;
        far = dis;
        flag = true;
        return rel;
      }
      if (dis < far)
      {
        rel = actor;
        far = dis;
      }
    }
    return rel;
  }

  /// <summary>
  /// Same search as the typed overload but over every actor, whatever its type or camp.
  /// </summary>
  public ActorBase getNearestActor(Vector3 pos, out float far)
  {
    ActorBase rel = null;
    far = float.MaxValue;
    foreach (ActorBase actor in mActors.Values)
    {
      if (actor == null || actor.isDead())
      {
        continue;
      }

      float dis = Tools.distanceIgnoreY(actor.TransformExt.position, pos);
      if (dis < far)
      {
        rel = actor;
        far = dis;
      }
    }
    return rel;
  }

  /// <summary>
  /// isIgnoreDead defaults to true, so dead actors are left out unless false is passed.
  /// </summary>
  public List<ActorBase> getActors(ActorType type, bool isIgnoreDead = true)
  {
    List<ActorBase> ret = new List<ActorBase>();
    foreach (ActorBase actor in mActors.Values)
    {
      if (actor == null)
      {
        continue;
      }

      if (isIgnoreDead && actor.isDead())
      {
        continue;
      }
      if (actor.getActorType() == type)
      {
        ret.Add(actor);
      }
    }
    return ret;
  }

  /// <summary>
  /// Both type and camp must match exactly; getCamp is compared by equality, not by relationship.
  /// </summary>
  public List<ActorBase> getActors(ActorType type, ActorCamp camp, bool isIgnoreDead = true)
  {
    List<ActorBase> ret = new List<ActorBase>();
    foreach (ActorBase actor in mActors.Values)
    {
      if (actor == null)
      {
        continue;
      }

      if (isIgnoreDead && actor.isDead())
      {
        continue;
      }

      if (actor.getActorType() == type && actor.getCamp() == camp)
      {
        ret.Add(actor);
      }
    }
    return ret;
  }

  public List<ActorBase> getActors(ActorCamp camp, bool isIgnoreDead = true)
  {
    List<ActorBase> ret = new List<ActorBase>();
    foreach (ActorBase actor in mActors.Values)
    {
      if (actor == null)
      {
        continue;
      }

      if (isIgnoreDead && actor.isDead())
      {
        continue;
      }

      if (actor.getCamp() == camp)
      {
        ret.Add(actor);
      }
    }
    return ret;
  }

  /// <summary>
  /// Dead actors are always skipped here, and excludeDamage defaults to true, unlike the other
  /// queries where it defaults to false.
  /// </summary>
  public List<ActorBase> getActorsByCamp(ActorCamp camp, bool excludeDamage = true)
  {
    List<ActorBase> ret = new List<ActorBase>();

    foreach (ActorBase actor in mActors.Values)
    {
      if (actor == null)
      {
        continue;
      }

      if (actor.isDead())
      {
        continue;
      }
      if (excludeDamage && actor.isCampOf(ActorCamp.CampDamageable))
        continue;

      if (actor.getCamp() == camp)
        ret.Add(actor);
    }
    return ret;
  }

  /// <summary>
  /// Returns only living Actor instances that are neither in CampDamageable nor in CampOther.
  /// </summary>
  public List<Actor> getActors()
  {
    List<Actor> ret = new List<Actor>();

    foreach (ActorBase actor in mActors.Values)
    {
      if (actor == null || !(actor is Actor))
      {
        continue;
      }

      if (actor.isDead())
      {
        continue;
      }

      if (actor.isCampOf(ActorCamp.CampDamageable))
        continue;

      if (actor.isCampOf(ActorCamp.CampOther))
        continue;

      ret.Add(actor as Actor);
    }
    return ret;
  }

  /// <summary>
  /// Candidates are filtered only when match is given, so calling with no predicate yields an empty
  /// list; comparison then sorts the result in place.
  /// </summary>
  public List<T> getActors<T>(Predicate<T> match = null, Comparison<T> comparison = null) where T : ActorBase
  {
    List<T> ret = new List<T>();

    if (match != null)
    {
      foreach (ActorBase actor in mActors.Values)
      {
        T m = actor as T;
        if (m == null)
        {
          continue;
        }
        if (match(m))
        {
          ret.Add(m);
        }
      }
    }

    if (comparison != null)
    {
      ret.Sort(comparison);
    }
    return ret;
  }

  /// <summary>
  /// Neutral-camp actors are dropped before isFriendlyWith is asked.
  /// </summary>
  public List<ActorBase> getFriendlyActors(ActorCamp camp, bool isIgnoreDead = true)
  {
    List<ActorBase> ret = new List<ActorBase>();
    foreach (ActorBase actor in mActors.Values)
    {
      if (actor == null)
      {
        continue;
      }

      if (isIgnoreDead && actor.isDead())
      {
        continue;
      }

      if (actor.isNeutralCamp())
      {
        continue;
      }

      if (actor.isFriendlyWith(camp))
      {
        ret.Add(actor);
      }
    }
    return ret;
  }

  /// <summary>
  /// Returns living actors whose template id matches.
  /// </summary>
  public List<ActorBase> getActorsByTemplateId(int templateId, bool isIgnoreDead = true)
  {
    List<ActorBase> ret = new List<ActorBase>();
    foreach (ActorBase actor in mActors.Values)
    {
      if (actor == null)
      {
        continue;
      }

      if (actor.isDead())
      {
        continue;
      }

      if (actor.getTemplateId() == templateId)
      {
        ret.Add(actor);
      }
    }
    return ret;
  }

  /// <summary>
  /// Orders actors by ascending horizontal distance from a position fixed at construction; a null
  /// first argument sorts before the other.
  /// </summary>
  class ActorBaseSortByDistance : IComparer<ActorBase>
  {
    Vector3 mPosition;
    public ActorBaseSortByDistance(Vector3 pos)
    {
      mPosition = pos;
    }

    public int Compare(ActorBase a, ActorBase b)
    {
      if (a == null)
      {
        return -1;
      }
      if (b == null)
      {
        return 1;
      }

      float distanceA = a.getDistanceOfIngoreY(mPosition);
      float distanceB = b.getDistanceOfIngoreY(mPosition);

      if (distanceA > distanceB)
      {
        return 1;
      }
      else if (distanceA == distanceB)
      {
        return 0;
      }
      else
      {
        return -1;
      }
    }
  }

  /// <summary>
  /// Uses getFriendlyActors with its default, so dead actors are excluded; nearest comes first.
  /// </summary>
  public List<ActorBase> getFriendlyActorsSortByDistance(ActorCamp camp, Vector3 pos)
  {
    List<ActorBase> ret = getFriendlyActors(camp);
    ret.Sort(new ActorBaseSortByDistance(pos));
    return ret;
  }

  public List<ActorBase> getEnmityActorsSortByDistance(ActorCamp camp, Vector3 pos)
  {
    List<ActorBase> ret = getEnemyActors(camp);
    ret.Sort(new ActorBaseSortByDistance(pos));
    return ret;
  }

  /// <summary>
  /// Enemy here means neither neutral nor friendly with camp, which differs from
  /// getNearestEnemyActor, where getRelationShip must return Enemy.
  /// </summary>
  public List<ActorBase> getEnemyActors(ActorCamp camp)
  {
    List<ActorBase> ret = new List<ActorBase>();
    foreach (ActorBase actor in mActors.Values)
    {
      if (actor == null)
      {
        continue;
      }

      if (actor.isDead())
      {
        continue;
      }

      if (actor.isNeutralCamp())
      {
        continue;
      }

      if (!actor.isFriendlyWith(camp))
      {
        ret.Add(actor);
      }
    }
    return ret;
  }

  /// <summary>
  /// killMe is called on matching actors but they stay in the dictionary; nothing is removed.
  /// </summary>
  public void killAllActor(ActorType type)
  {
    for (int i = mActors.Count - 1; i >= 0; --i)
    {
      var node = mActors.ElementAt(i);
      if (node.Value != null)
      {
        ActorBase actor = node.Value;

        if (actor.getActorType() == type)
        {
          actor.killMe();
        }
      }
    }
  }

  /// <summary>
  /// Each non-null entry goes through remove, so destoryMe runs on it; entries holding null stay
  /// until update prunes them.
  /// </summary>
  public void clear()
  {
    for (int i = mActors.Count - 1; i >= 0; --i)
    {
      var node = mActors.ElementAt(i);
      if (node.Value != null)
      {
        remove(node.Value);
      }
    }
  }
  /// <summary>
  /// Uses selfKill rather than killMe, and matches on getCamp equality; entries stay registered.
  /// </summary>
  public void killAllActor(ActorCamp actorCamp)
  {
    for (int i = mActors.Count - 1; i >= 0; --i)
    {
      var node = mActors.ElementAt(i);
      if (node.Value != null)
      {
        ActorBase actor = node.Value;

        if (actor.getCamp() == actorCamp)
        {
          actor.selfKill();
        }
      }
    }
  }

  public void removeAll(ActorType type)
  {
    // A snapshot list is taken so remove can change the dictionary safely; because getActors skips
    // dead actors by default, dead ones of this type stay registered.
    List<ActorBase> del = getActors(type);
    foreach (ActorBase actor in del)
    {
      this.remove(actor);
    }
  }
  //根据ActorID获得ActorBase
  public ActorBase getActorByActorID(long actorID) {
	// Returns the same result as get.
	if (mActors.ContainsKey(actorID)) {
		return mActors[actorID];
	}
	return null;
  }
}
