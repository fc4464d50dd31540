using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// MonoBehaviour base of the game's behaviours: overridable Unity messages, cached GameObject and
/// Transform, and small component helpers.
/// </summary>
public class BaseBehaviour : MonoBehaviour
{
    private GameObject mGameObject;
    private Transform mTransform;

    public GameObject GameObjectExt
    {
        get
        {
            if (mGameObject == null)
                mGameObject = gameObject;
            return mGameObject;
        }
    }

    public Transform TransformExt
    {
        get
        {
            if (mTransform == null)
                mTransform = transform;
            return mTransform;
        }
    }

    public virtual void Awake() { }
    public virtual void Start() { }
    public virtual void Update() { }
    protected virtual void OnDestroy() { }
    public virtual void OnApplicationQuit() { }
    public virtual void OnApplicationPause(bool paused) { }

    /// <summary>
    /// Puts a new T on its own object named after the type, kept across scene loads.
    /// </summary>
    protected static T AddSingleComponent<T>() where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        DontDestroyOnLoad(go);
        return go.AddComponent<T>();
    }

    public T getOrAddComponent<T>() where T : Component
    {
        return GameObjectExt.getOrAddComponent<T>();
    }

    protected T getComponent<T>() where T : Component
    {
        return GetComponent<T>();
    }

    /// <summary>
    /// Reads control number id of the UIInterface on this object.
    /// </summary>
    protected T getComponent<T>(int id) where T : Component
    {
        return GetComponent<UIInterface>().getComponent<T>(id);
    }

    protected void setText(Text text, string content)
    {
        text.text = content;
    }

    protected void setImage(Image img, string spName)
    {
        SingletonTemplate<Res>.Singleton.SetImageSprite(img, spName);
    }

    /// <summary>
    /// Runs callback after delay seconds, unless this behaviour is destroyed first.
    /// </summary>
    public void delayCall(float delay, Action callback)
    {
        StartCoroutine(delayRoutine(delay, callback));
    }

    private IEnumerator delayRoutine(float delay, Action callback)
    {
        yield return new WaitForSeconds(delay);
        callback();
    }
}
