using System;
using System.Collections.Generic;

/// <summary>
/// Keeps the property bindings of one owner so they can all be undone together.
/// </summary>
public class PropertyBingderMgr
{
    private List<IPropertybinder> mBinders = new List<IPropertybinder>();

    public IPropertybinder bindProperty<T>(XProperty<T> property, Action<T> callback, bool callOnFirst = true)
    {
        PropertyBinder<T> binder = new PropertyBinder<T>(property, callback);
        mBinders.Add(binder);
        binder.bind(callOnFirst);
        return binder;
    }

    public void unbindProperties()
    {
        foreach (IPropertybinder binder in mBinders)
        {
            binder.unbind();
        }
        mBinders.Clear();
    }

    private class PropertyBinder<T> : IPropertybinder
    {
        private XProperty<T> mProperty;
        private Action<T> mCallback;

        public PropertyBinder(XProperty<T> property, Action<T> callback)
        {
            mProperty = property;
            mCallback = callback;
        }

        /// <summary>
        /// With callOnFirst the callback gets the current value at once, if there is one yet (a reply
        /// property stays null until its first reply).
        /// </summary>
        public void bind(bool callOnFirst)
        {
            mProperty.addListener(mCallback);
            if (callOnFirst && mProperty.getProperty() != null)
            {
                mCallback(mProperty.getProperty());
            }
        }

        public void unbind()
        {
            mProperty.removeListener(mCallback);
        }
    }
}
