/*
 * Maps integer keys to delegates in one static dictionary, so every instance shares the same
 * registrations. set replaces any existing delegate for a key and ignores a null value.
 */
using System.Collections.Generic;
using System;

public class CallBackManager
{
    
    private static Dictionary<int, Delegate> mCallbacks = new Dictionary<int, Delegate>();
    
    public CallBackManager()
    {
        
    }
    
    public void set(int key, Delegate value)
    {
        if(null == mCallbacks || null == value)
        {
            return;
        }
        if(mCallbacks.ContainsKey(key))
        {
            mCallbacks[key] = value;
        }
        else
        {
            mCallbacks.Add(key, value);
        }
    }
    
    /// <summary>
    /// An unknown key does nothing. args must fit the delegate's parameters. Removal happens only
    /// after the invoke returns, so a throwing delegate stays registered.
    /// </summary>
    public void execute(int key, bool deleteKey, params System.Object[] args)
    {
        if(null == mCallbacks)
        {
            return;
        }
        if(mCallbacks.ContainsKey(key))
        {
            mCallbacks[key].DynamicInvoke(args);
            if(deleteKey)
            {
                mCallbacks.Remove(key);
            }
        }
    }
    
    public void clear()
    {
        if(null == mCallbacks)
        {
            return;
        }
        mCallbacks.Clear();
    }
}
