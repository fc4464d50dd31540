/*
 * Lazily creates one T component on a GameObject named tempManagerGameObject and calls its Init
 * once at creation, so subclasses put setup in Init. The static fields are per closed generic
 * type, so each T gets its own GameObject.
 */
using UnityEngine;

public class SingletonBehaviourTemp<T> : MonoBehaviour where T : SingletonBehaviourTemp<T>
{
    private static GameObject go;

    private static T mSingleton;

    public static T Singleton
    {
        get
        {
            if (!SingletonBehaviourTemp<T>.mSingleton)
                SingletonBehaviourTemp<T>.mSingleton = SingletonBehaviourTemp<T>.Create();
            return SingletonBehaviourTemp<T>.mSingleton;
        }
    }

    private static T Create()
    {
        if (!SingletonBehaviourTemp<T>.go)
        {
            SingletonBehaviourTemp<T>.go = new GameObject("tempManagerGameObject");
        }
        T component = SingletonBehaviourTemp<T>.go.getOrAddComponent<T>();
        component.Init();
        return component;
    }

    protected virtual void Init()
    {
    }
}
