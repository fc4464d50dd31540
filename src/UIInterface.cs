/*
 * Root behaviour of a prefab, holding three tables filled in the inspector: child widgets,
 * language entries and extra string parameters. Children are found either by array position or by
 * their strIndex key. The key dictionary is built on the first string lookup and never rebuilt, so
 * later edits to pChilds are not seen by key lookups. Language entries resolve through BeanFactory
 * unless their id is 0.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIInterface : UIComponent {
    public UIChild[] pChilds;
    /// <summary>
    /// Built on the first string lookup from pChilds.
    /// </summary>
    private Dictionary<string, UIChild> childMap;
    public UILanguage[] pLanguages;
    public UIParam[] pParams;

    public UIInterface() {
    }

    /// <summary>
    /// Returns null for a negative id or one at or past the array length.
    /// </summary>
    public UIComponent getComponent(int id) {
        if (null == pChilds || id < 0 || id >= pChilds.Length) {
            return null;
        }
        return pChilds[id].pComponent;
    }

    public GameObject getGameobject(int id)
    {
        return getComponent(id).gameObject;
    }

    public GameObject getGameobject(string id)
    {
        return getComponent(id).gameObject;
    }



public UIComponent getComponent(string strIndex) {
        if(null == childMap) {
            childMap = new Dictionary<string, UIChild>();
            int len = pChilds.Length;
            for(int i = 0; i < len; i++) {
                UIChild item = pChilds[i];
                // Dictionary.Add throws on a duplicate key, so strIndex values must be unique
                // within pChilds.
                childMap.Add(item.strIndex, item);
            }
        }
        
        if(!childMap.ContainsKey(strIndex)) {
            return null;
        }
        return childMap[strIndex].pComponent;
    }

  
    /// <summary>
    /// Returns null when the key is missing; otherwise it searches that child's GameObject for a T.
    /// </summary>
    public T getComponent<T>(string strIndex) where T : Component {
        UIComponent comp = getComponent(strIndex);
        if(null == comp) {
            return (T)null;
        }
        return comp.GetComponent<T>();
    }

    public T getComponent<T>(int index) where T : Component {
        UIComponent comp = getComponent(index);
        if (null == comp) {
            return (T)null;
        }
        return comp.GetComponent<T>();
    }

    /// <summary>
    /// An id beyond the table returns a placeholder string. A pLanguageId of 0 means pDescription
    /// is used as literal text; any other id is resolved by BeanFactory with args.
    /// </summary>
    public string getLanguage(int id, params object[] args) {
        if(null == pLanguages || id >= pLanguages.Length) {
            return "未知语言包";
        }
        if(0 == pLanguages[id].pLanguageId) {
            return pLanguages[id].pDescription;
        }
        return BeanFactory.getLanguageContent(pLanguages[id].pLanguageId, args);
    }
    /// <summary>
    /// Out-of-range ids return a placeholder string rather than null.
    /// </summary>
    public string getParam(int id) {
        if(null == pParams || id < 0 || id >= pParams.Length) {
            return "未知额外参数";
        }
        return pParams[id].pContent;
    }
    public void addButtonListener(int id, UnityAction callback, bool replace = true) {
        getComponent(id).addButtonListener(callback, replace);
    }

    public void addToggleListener(int id,UnityAction<bool> callback, bool replace = true) {
        getComponent(id).addToggleListener(callback, replace);
    }
    public void setImage(int id, string spName) {
        getComponent(id).setImage(spName);
    }

    public void setImage(string id, string spName) {
        getComponent(id).setImage(spName);
    }


    public void setText(int id, string content, params object[] args) { 
        getComponent(id).setText(content, args);
    }

    public void setText(int id, string content)
    {
        getComponent(id).setText(content);
    }

    public void setText(string id, string content)
    {
        getComponent(id).setText(content);
    }
}
