/*
 * Runs one stored callback when Unity destroys this GameObject; each AddDestryCallback call
 * replaces the previous callback.
 */
using System;
using UnityEngine;

public class GameObjectDestroyNotify : MonoBehaviour
{
    Action onDestroy;
    public GameObjectDestroyNotify()
    {
    }

    public void AddDestryCallback(Action a)
    {
        onDestroy = a;
    }

    void OnDestroy()
    {
        if (onDestroy != null)
        {
            onDestroy();
        }
    }
}
