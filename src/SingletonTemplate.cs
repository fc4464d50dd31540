/*
 * Gives a plain class T a lazily created shared instance. Singleton builds it with Activator on
 * first access and returns the same one after. Destroy clears the reference so the next access
 * builds a new instance, and IsNull checks for one without creating it.
 */
using System;
using UnityEngine.SceneManagement;//场景管理

/// <summary>
/// <para>对单例访问做统一管理：可以对每次请求进行控制，根据当前的状态进行判断，实现系统状态监测，或调用日志系统</para>
/// <para>另：方便调试 可以现象</para>
/// </summary>
/// <typeparam name="T"></typeparam>
public class SingletonTemplate<T> where T : class, new()
{
    protected static T mSingleton ;

    public static T Singleton
    {
        get
        {
            if (SingletonTemplate<T>.mSingleton == null)
            {
                SingletonTemplate<T>.mSingleton = Activator.CreateInstance<T>();

                string sceneName = SceneManager.GetActiveScene().name;
            }
            return SingletonTemplate<T>.mSingleton;
        }
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public virtual void Destroy()
    {
        SingletonTemplate<T>.mSingleton = null;
    }

    /// <summary>
    /// 判断是否已经存在了
    /// </summary>
    /// <returns></returns>
    public static bool IsNull()
    {
        return SingletonTemplate<T>.mSingleton == null;
    }
}
