/*
 * Keeps one stack of inactive GameObject instances per prefab name, parented under this object.
 * add creates or tops up a pool; spawn pops an instance, activates it and calls
 * IRecyclable.onSpawn. recycle calls onRecycle, deactivates the object and pushes it back into the
 * pool that matches its name, or destroys it when there is no such pool. The pool map is created
 * in Awake, so add and spawn need Awake to have run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonoObjectPool : SingletonBehaviour<MonoObjectPool>
{
    #region Private Fields

    /// <summary>
    /// Keyed by GameObject name, which is why newObject gives each clone the prefab's name.
    /// </summary>
    private Map<string, Pool> mPools;
    private const string mSuffix = "#$#$";

    #endregion

    #region Pool

    public class Pool
    {
        public Stack<GameObject> Container;
        /// <summary>
        /// Set only when the pool is created; calling add again for an existing pool does not
        /// change it.
        /// </summary>
        public bool AutoExpand = false;

        public Pool( bool autoExpand )
        {
            Container = new Stack<GameObject> ();
            AutoExpand = autoExpand;
        }
    }

    #endregion

    #region Public Fields

    /// <summary>
    /// Used by add when the amount given is zero or negative.
    /// </summary>
    public int DefaultAmount = 1;
    /// <summary>
    /// Number of extra clones spawn makes when an auto-expanding pool is down to its last instance.
    /// </summary>
    public int IncreaseAmount = 2;

    public enum PoolType  //池子类型
    {
        Common = 0,          //普通的池子
        Temp = 1,            //一次性的池子(池子用完后,池子删除)
    }

    #endregion

    #region Public Methods

    public override void Awake ()
    {
        mPools = new Map<string, Pool> (    );
    }

    /// <summary>
    /// 添加一个池子
    /// </summary> 
    public void add ( GameObject pooled, int amount, bool autoExpand = true )
    {
        if ( amount <= 0 )
        {
            amount = DefaultAmount;
        }

        // For an existing pool only the shortfall is created: with 3 stored and amount 5, two are
        // added; with amount 2, nothing is added, and the pool never shrinks.
        Pool pool = mPools.get ( pooled.name );

        int amountDifference = 0;

        if ( pool != null )
        {
            amountDifference = amount - pool.Container.Count;
        }
        else
        {
            pool = new Pool ( autoExpand );
            amountDifference = amount;
        }
        // A new pool is stored only if at least one object is created. With DefaultAmount at 1,
        // every new pool starts with one or more instances.
        if ( amountDifference > 0 )
        {
            for ( var i = 0; i < amountDifference; i++ )
            {
                pool.Container.Push ( newObject ( pooled ) );
            }
            mPools.add ( pooled.name, pool );
        }
    }

    /// <summary>
    /// 删除一个池子
    /// </summary>
    public void remove ( GameObject pooled )
    {
        Pool pool = mPools.get ( pooled.name );
        if ( pool != null )
        {
            // Unlike remove(string), this clears the stack without destroying the instances, which
            // stay as inactive children of this object.
            pool.Container.Clear ();
            pool = null;
            mPools.remove ( pooled.name );
        }
    }

    /// <summary>
    /// 删除某个类型的池子
    /// </summary>
    public void remove ( string name, bool destroy = true )
    {
        Pool pool = mPools.get ( name );
        if ( pool != null )
        {
            if ( destroy )
            {
                foreach ( var go in pool.Container )
                {
                    UnityEngine.Object.Destroy( go );
                }
            }
            pool.Container.Clear ();
            pool = null;
            mPools.remove ( name );
        }
    }

    /// <summary>
    /// 将池子里的对象全部销毁
    /// </summary>
    public void removeAll ( bool destroy )
    {
        // Destroys (if asked) and clears each pool while looping, and empties the map only after
        // the loop so the collection is not changed during the loop.
        foreach ( var item in mPools.Container )
        {
            Pool pool = item.Value;
            if ( pool != null )
            {
                if ( destroy )
                {
                    foreach ( var go in pool.Container )
                    {
                        UnityEngine.Object.Destroy ( go );
                    }
                }
                pool.Container.Clear ();
                pool = null;
            }
        }
        mPools.clear ();
    }

    GameObject newObject ( UnityEngine.Object obj )
    {
        if ( obj == null )
        {
            return null;
        }
        GameObject go = UnityEngine.Object.Instantiate ( obj ) as GameObject;
        go.SetActive ( false );
        // Instantiate adds "(Clone)" to the name, so it is reset here to keep recycle's name-based
        // pool lookup working.
        go.name = obj.name;
        go.transform.position = Vector3.zero;
        go.transform.rotation = Quaternion.identity;
        go.transform.SetParent ( transform, false );
        return go;
    }

    /// <summary>
    /// 在池子中取出一个对象
    /// </summary>
    public GameObject spawn ( string strObj )
    {
        Pool pool = mPools.get ( strObj );
        if (pool == null)
        {
            Logger.err( strObj + " can not find ");
            return null;
        }
        pool = mPools.get ( strObj );
        // With more than one stored, one is popped at once. With exactly one left in an AutoExpand
        // pool, that last instance is set aside, IncreaseAmount clones of it are pushed, and then
        // it is pushed back and popped. With IncreaseAmount 2, the stack goes from 1 to 3 and two
        // remain after the spawn. A pool without AutoExpand hands out its last instance, and the
        // next spawn returns null.
        if ( pool.Container.Count > 1 )
        {//还有直接取出
            return spawnObject ( pool, pool.Container.Pop () );
        }
        else if ( pool.Container.Count == 1 )
        {//只剩一个 判断是否需要新产生一些对象
            if ( pool.AutoExpand == true )
            {
                GameObject go = pool.Container.Pop ();
                for ( var i = 0; i < IncreaseAmount; i++ )
                {
                    // Clones are copied from the pooled instance, not the prefab; newObject then
                    // resets their name, pose, parent and active state.
                    pool.Container.Push ( newObject ( go ) );
                }
                pool.Container.Push ( go );
            }
            return spawnObject ( pool, pool.Container.Pop () );
        }
        else
        {
            Logger.err( "there is no enough pool object " + strObj );
            return null;
        }
    }
    public GameObject spawn ( string strObj, Transform parent )
    {
        GameObject go = spawn ( strObj );
        if ( go == null )
        {
            return null;
        }
        // worldPositionStays is false, so the object keeps its local position and rotation under
        // the new parent.
        go.transform.SetParent ( parent, false );
        return go;
    }

    public GameObject spawn ( string strObj, Vector3 pos, Quaternion rotation, Transform parent = null )
    {
        GameObject newGo = spawn ( strObj );
        if ( newGo == null )
        {
            Logger.err( "--" + strObj );
            return null;
        }
        // When a parent is given, pos and rotation are not applied; the object keeps its world
        // pose while it is reparented.
        if ( parent != null )
        {
            newGo.transform.SetParent ( parent, true );
        }
        else
        {
            newGo.transform.position = pos;
            newGo.transform.rotation = rotation;
        }
        return newGo;
    }

    public bool containsKey(string name)
    {
        return mPools.ContainsKey ( name );
    }

    public void recycle(GameObject go,float seconds)
    {
        if ( go == null )
        {
            return;
        }
        // The delay runs through CoroutineManager; the value is in seconds, despite the
        // coroutine's name.
        CoroutineManager.Singleton.startCoroutine( recycleUnitlMilliseconds ( go, seconds ) );
    }

    IEnumerator recycleUnitlMilliseconds( GameObject go,float seconds )
    {
        yield return new WaitForSeconds ( seconds );
        recycle ( go );
    }
    /// <summary>
    /// 回收对象
    /// </summary>
    public void recycle ( GameObject go )
    {
        // Before Awake has created the map, the object is left as is and not destroyed.
        if(mPools == null)
        {
            return;
        }
        // An object whose name no longer matches a pool key is destroyed instead of pooled.
        Pool pool = mPools.get ( go.name );
        if ( pool != null )
        {
            pool.Container.Push ( recycleObject ( pool, go ) );
        }
        else
        {
            GameObject.Destroy ( go );
        }
    }
    GameObject recycleObject ( Pool pool, GameObject go )
    {
        // onRecycle runs while the object is still active, before it is deactivated.
        IRecyclable recyclable = go.GetInterface<IRecyclable> ();
        if ( recyclable != null )
        {
            recyclable.onRecycle ();
        }
        go.SetActive ( false );
        return go;
    }
    GameObject spawnObject ( Pool pool, GameObject go )
    {
        if ( go == null )
        {
            Logger.err( "go == null" );
            return null;
        }
        // The object is activated before onSpawn, so onSpawn sees it active.
        go.SetActive ( true ) ;
        IRecyclable recyclable = go.GetInterface<IRecyclable>();
        if ( recyclable != null )
        {
            recyclable.onSpawn ();
        }
        return go; 
    }

    #endregion
}
