/*
 * Keeps a static stack of reusable T objects, with a separate stack for each T. create hands out
 * pooled objects, topping up by DefaultSize when empty, and recycle resets an object and returns
 * it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectFactory<T> where T : FactoryObj,new() {
    public static int DefaultSize = 10;
    protected static Stack<T> mFreeList = new Stack<T>();

    public ObjectFactory() { 

    }

    public static void initialize(int size) {

        // Preallocation adds to whatever the stack already holds, so calling it twice doubles the
        // pool.
        for (int i = 0;i < size;i++) {
            mFreeList.Push(new T());
        }
    }

    public static T create() {

        if (mFreeList.Count <= 0)
        {           
            // An empty stack grows by DefaultSize objects, e.g. 10 at a time, with one handed out
            // at once.
            for (int i = 0; i < DefaultSize; i++) {
                mFreeList.Push(new T());
            }            
        }

        // Only reached when DefaultSize is zero or negative, in which case create returns null.
        if (mFreeList.Count <= 0) {
            return default(T);
        }

        return mFreeList.Pop();
        
    }

    public static void recycle(T obj) {
        // An object recycled twice is pushed twice and later handed out twice, so each object must
        // be returned only once.
        obj.recycle();
        mFreeList.Push(obj);
    }
}
