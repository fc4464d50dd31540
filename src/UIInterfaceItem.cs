/*
 * Base for objects that drive a UIInterface instance, optionally together with the BaseWindow that
 * owns it. Widgets are looked up through the interface by key or index. Most wrappers check for a
 * missing interface or child and then return null or do nothing. Init is the hook for passing in
 * data.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIInterfaceItem {

    protected UIInterface mInterface = null;
    /// <summary>
    /// Set only by the two-argument constructor.
    /// </summary>
    protected BaseWindow baseWindow = null;


    public UIInterfaceItem(UIInterface ins) {
        mInterface = ins;
    }

	public UIInterfaceItem(UIInterface ins,BaseWindow window)
	{
		mInterface = ins;
		baseWindow = window;
	}

    /// <summary>
    /// Empty in the base; subclasses fill the widgets from param here.
    /// </summary>
    public virtual void Init(object param) {
    }
   

    protected UIComponent getComponent(string strId) {
        if (null == mInterface) {
            return null;
        }
        return mInterface.getComponent(strId);
    }

	protected UIComponent getComponent(int id)
	{
		if (null == mInterface) {
		    return null;
		}
		return mInterface.getComponent(id);
	}

    protected T getComponent<T>(string strId) where T : Component {
        if(null == mInterface) {
            return (T)null;
        }
        return mInterface.getComponent<T>(strId);
    }

	protected T getComponent<T>(int strId) where T : Component
	{
		if (null == mInterface) {
			return (T)null;
		}
		return mInterface.getComponent<T>(strId);
	}

	/// <summary>
	/// Searches the interface's own GameObject, not one of its children.
	/// </summary>
	protected T getComponent<T>() where T : Component
	{
		
       return mInterface.GetComponent<T>();
	}

    protected GameObject getGameobject(string strIndex) {
        if(null == mInterface) {
            return null;
        }
        // Returns null when the key is absent or that child has no UIComponent.
        UIComponent component = getComponent<UIComponent>(strIndex);
        if(null == component) {
            return null;
        }
        return component.gameObject;
    }

    protected GameObject getGameobject(int strIndex)
    {
        if (null == mInterface)
        {
            return null;
        }
        UIComponent component = getComponent<UIComponent>(strIndex);
        if (null == component)
        {
            return null;
        }
        return component.gameObject;
    }


    /// <summary>
    /// Calls SetActive whenever the child exists, even if it is already in the requested state.
    /// </summary>
    protected void setGameobjectActive(string strIndex, bool active) {
        if (null == mInterface) {
            return;
        }
        UIComponent component = getComponent<UIComponent>(strIndex);
        if(null == component) {
            return;
        }
        component.gameObject.SetActive(active);
    }

    protected void addButtonListener(string strId, UnityAction callback, bool replace = true) {
        UIComponent component = getComponent(strId);
        if (null == component) {
            return;
        }
        component.addButtonListener(callback, replace);
    }


    protected void addButtonListener(int strId, UnityAction callback, bool replace = true) {
        UIComponent component = getComponent(strId);
        if (null == component) {
            return;
        }
        component.addButtonListener(callback, replace);
    }

    protected void addButtonListener(Button btn, UnityAction callback, bool replace = true) {
        if (null == btn || null == callback) {
            return;
        }
        if (replace) {
            btn.onClick.RemoveAllListeners();
        }
        btn.onClick.AddListener(callback);
    }

    protected void setText(string strId, string content, params object[] args) {
        UIComponent component = getComponent(strId);
        if (null == component) {
            return;
        }
        component.setText(content, args);
    }

    /// <summary>
    /// Reads the child's Text directly and writes content unformatted, so braces stay literal.
    /// </summary>
    protected void setText(string strId, string content)
    {
        Text component = getComponent<Text>(strId);
        if (null == component)
        {
            return;
        }
        component.text = content;
    }

    //更具名称设置图片
    protected void setImage(string strId, string spName)
    {
        // Skips quietly when the child has no Image.
        Image img = getComponent<Image>(strId);
        if (null == img)
        {
            return;
        }
        SingletonTemplate<Res>.Singleton.SetImageSprite(img, spName);
    }

    /// <summary>
    /// Returns early when activeSelf already equals b.
    /// </summary>
    public virtual void SetActive(bool b)
    {
        if (mInterface.gameObject.activeSelf == b)
        {
            return;
        }

        mInterface.gameObject.SetActive(b);
    }


	protected void playVoice(int voiceId){
		SingletonBehaviour<AudioManager>.Singleton.playVoice(voiceId);
	}
	/// <summary>
	/// activeSelf reports the object's own flag and ignores whether its parents are active.
	/// </summary>
	public bool SelfActive()
	{
		return mInterface.gameObject.activeSelf;
	}

}
