/*
 * Gives each BaseBehaviour type T one shared instance. The first access reuses a T already in the
 * scene, otherwise it creates one through AddSingleComponent; later accesses return the cached
 * reference.
 */
using UnityEngine;

public class SingletonBehaviour<T> : BaseBehaviour where T : BaseBehaviour
{
    private static T mSingleton;

    public static T Singleton
    {
        get
        {
            if (SingletonBehaviour<T>.mSingleton == null)
            {
                SingletonBehaviour<T>.mSingleton = FindObjectOfType(typeof(T)) as T;
                if (SingletonBehaviour<T>.mSingleton == null)
                    SingletonBehaviour<T>.mSingleton = AddSingleComponent<T>();
            }
            return SingletonBehaviour<T>.mSingleton;
        }
    }
}
