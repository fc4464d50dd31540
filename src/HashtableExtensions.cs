using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Typed reads from a Hashtable (window parameters, parsed JSON). A missing key or a null value
/// gives 0, false, an empty string, an empty array or null.
/// </summary>
public static class HashtableExtensions
{
    /// <summary>
    /// Builds a table from alternating keys and values.
    /// </summary>
    public static Hashtable GetHash(object[] keyValues)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < keyValues.Length; i += 2)
        {
            hash[keyValues[i]] = keyValues[i + 1];
        }
        return hash;
    }

    public static int HashToInt(this Hashtable hash, string key)
    {
        object v = hash[key];
        return v == null ? 0 : Convert.ToInt32(v);
    }

    public static long HashToLong(this Hashtable hash, string key)
    {
        object v = hash[key];
        return v == null ? 0 : Convert.ToInt64(v);
    }

    public static float HashToFloat(this Hashtable hash, string key)
    {
        object v = hash[key];
        return v == null ? 0 : Convert.ToSingle(v);
    }

    public static bool HashToBool(this Hashtable hash, string key)
    {
        object v = hash[key];
        return v != null && Convert.ToBoolean(v);
    }

    public static string HashToString(this Hashtable hash, string key)
    {
        object v = hash[key];
        return v == null ? string.Empty : v.ToString();
    }

    public static Hashtable HashToHash(this Hashtable hash, string key)
    {
        return hash[key] as Hashtable;
    }

    /// <summary>
    /// The tables of a list value, e.g. a JSON array of objects.
    /// </summary>
    public static Hashtable[] HashToHashArr(this Hashtable hash, string key)
    {
        IList list = hash[key] as IList;
        if (list == null)
        {
            return new Hashtable[0];
        }
        Hashtable[] arr = new Hashtable[list.Count];
        for (int i = 0; i < arr.Length; i++)
        {
            arr[i] = list[i] as Hashtable;
        }
        return arr;
    }

    /// <summary>
    /// The numbers of a list value, e.g. a JSON array of ints.
    /// </summary>
    public static int[] HashArrayListToIntArr(this Hashtable hash, string key)
    {
        IList list = hash[key] as IList;
        if (list == null)
        {
            return new int[0];
        }
        int[] arr = new int[list.Count];
        for (int i = 0; i < arr.Length; i++)
        {
            arr[i] = Convert.ToInt32(list[i]);
        }
        return arr;
    }

    public static T HashToObject<T>(this Hashtable hash, string key)
    {
        object v = hash[key];
        return v is T ? (T)v : default(T);
    }

    /// <summary>
    /// An enum or number, stored as itself or as a number.
    /// </summary>
    public static T HashToValue<T>(this Hashtable hash, string key)
    {
        object v = hash[key];
        if (v == null)
        {
            return default(T);
        }
        if (v is T)
        {
            return (T)v;
        }
        if (typeof(T).IsEnum)
        {
            return (T)Enum.ToObject(typeof(T), Convert.ToInt64(v));
        }
        return (T)Convert.ChangeType(v, typeof(T));
    }

    public static GameObject HashToGameObject(this Hashtable hash, string key)
    {
        return hash[key] as GameObject;
    }

    public static UnityAction HashToCallBack(this Hashtable hash, string key)
    {
        return hash[key] as UnityAction;
    }

    public static UnityAction<T> HashToCallBack<T>(this Hashtable hash, string key)
    {
        return hash[key] as UnityAction<T>;
    }

    /// <summary>
    /// A vector stored as a table {"x":..,"y":..}.
    /// </summary>
    public static Vector2 HashToVec2(this Hashtable hash, string key)
    {
        Hashtable v = hash.HashToHash(key);
        return v == null ? Vector2.zero : new Vector2(v.HashToFloat("x"), v.HashToFloat("y"));
    }

    /// <summary>
    /// A vector stored as a table {"x":..,"y":..,"z":..}.
    /// </summary>
    public static Vector3 HashToVec3(this Hashtable hash, string key)
    {
        Hashtable v = hash.HashToHash(key);
        return v == null ? Vector3.zero : new Vector3(v.HashToFloat("x"), v.HashToFloat("y"), v.HashToFloat("z"));
    }
}
