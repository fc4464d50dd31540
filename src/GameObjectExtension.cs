using UnityEngine;

/// <summary>
/// Component and hierarchy helpers on GameObject and Transform.
/// </summary>
public static class GameObjectExtension
{
    public static T getOrAddComponent<T>(this GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        return comp;
    }

    public static T getComponent<T>(this GameObject go) where T : Component
    {
        return go.GetComponent<T>();
    }

    public static void removeComponent<T>(this GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        if (comp != null)
        {
            Object.Destroy(comp);
        }
    }

    /// <summary>
    /// The first component on the object that implements T.
    /// </summary>
    public static T GetInterface<T>(this GameObject go) where T : class
    {
        foreach (Component comp in go.GetComponents<Component>())
        {
            T found = comp as T;
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Places a clone of a template beside it (same parent) and shows it. The clone's local
    /// position, rotation and scale are reset, or taken from the template when keepTemplatePose.
    /// </summary>
    public static void setParentReset(this Transform t, Transform template, bool keepTemplatePose = false)
    {
        t.SetParent(template.parent, false);
        t.localPosition = keepTemplatePose ? template.localPosition : Vector3.zero;
        t.localRotation = keepTemplatePose ? template.localRotation : Quaternion.identity;
        t.localScale = keepTemplatePose ? template.localScale : Vector3.one;
        t.gameObject.SetActive(true);
    }

    /// <summary>
    /// A copy of the component's object beside the original (same parent), shown or hidden.
    /// </summary>
    public static T CopyObject<T>(this T src, bool active) where T : Component
    {
        T copy = Object.Instantiate(src);
        copy.transform.SetParent(src.transform.parent, false);
        copy.gameObject.SetActive(active);
        return copy;
    }

    /// <summary>
    /// Multiplies the x scale, e.g. -1 mirrors the object.
    /// </summary>
    public static void scaleX(this Transform t, float factor)
    {
        Vector3 scale = t.localScale;
        scale.x *= factor;
        t.localScale = scale;
    }

    /// <summary>
    /// Gives the object back to the MonoObjectPool, which destroys it when it has no pool for it.
    /// </summary>
    public static void recycle(this GameObject go)
    {
        SingletonBehaviour<MonoObjectPool>.Singleton.recycle(go);
    }
}
