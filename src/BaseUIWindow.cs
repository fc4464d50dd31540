/*
 * Helpers for windows whose prefab root carries a UIInterface, used to find child widgets by index
 * or string key and to attach listeners, text and sprites to them. BaseWindow.onShow calls
 * cacheComponents once the prefab is instantiated, and that call fetches the interface from the
 * root transform. onClose calls clearComponents, which drops it again. While no interface is
 * cached, the lookup, language and parameter helpers return null or an empty string. The typed,
 * gameObject, listener, image and text wrappers pass the looked-up component straight on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class BaseUIWindow : BaseWindow {

    /// <summary>
    /// Holds a value only between cacheComponents and clearComponents, and every lookup helper
    /// below reads it.
    /// </summary>
    protected UIInterface mInterface = null;
    /// <summary>
    /// Starts with an empty Name. BaseWindow.onShow instantiates by Name and the open and close
    /// sound check reads it.
    /// </summary>
    public BaseUIWindow() 
    : base(string.Empty) {
    }

    /// <summary>
    /// BaseWindow.onShow calls this after the prefab has been parented, so TransformExt points at
    /// the freshly created instance.
    /// </summary>
    protected override void cacheComponents() {
        base.cacheComponents();
        mInterface = TransformExt.GetComponent<UIInterface>();
    }

    /// <summary>
    /// BaseWindow.onClose runs this before unloadRes, so lookups during the rest of teardown get
    /// null or empty results.
    /// </summary>
    protected override void clearComponents() {
        base.clearComponents();
        mInterface = null;
    }

    /// <summary>
    /// Index lookup. UIInterface returns null when the id is out of range, for example id 5 on a
    /// window with 3 children.
    /// </summary>
    protected UIComponent getComponent(int id) {
        if (null == mInterface) {
            return null;
        }
        return mInterface.getComponent(id);
    }

    protected UIComponent getComponent(string strIndex) {
        if (null == mInterface) {
            return null;
        }
        return mInterface.getComponent(strIndex);
    }

    /// <summary>
    /// Forwards id and format args to the interface's language table unchanged.
    /// </summary>
    protected string getLanguage(int id, params object[] args) {
        if (null == mInterface) {
            return string.Empty;
        }
        return mInterface.getLanguage(id, args);
    }

    protected string getParam(int id) {
        if (null == mInterface) {
            return string.Empty;
        }
        return mInterface.getParam(id);
    }

    /// <summary>
    /// Resolves the child by index, then asks that child's GameObject for a T.
    /// </summary>
    protected T getComponent<T>(int id) where T : Component {
        return getComponent(id).GetComponent<T>();
    }
    protected T getComponent<T>(string strIndex) where T : Component {
        return getComponent(strIndex).GetComponent<T>();
    }

    protected GameObject getGameobject(int id) {
        return getComponent(id).gameObject;
    }
	protected GameObject getGameobject(string strIndex) {
		return getComponent(strIndex).gameObject;
	}

    /// <summary>
    /// A missing key is ignored. SetActive is called only when the current activeSelf differs from
    /// b.
    /// </summary>
    protected void setGameobjectActive(string strIndex, bool b) {
        UIComponent component = getComponent(strIndex);
        if(null == component) {
            return;
        }
		if (component.gameObject.activeSelf != b) {
			component.gameObject.SetActive(b);
		}
        
    }

    /// <summary>
    /// Delegates to UIComponent.addButtonListener, which does nothing when the child has no Button.
    /// </summary>
    protected void addButtonListener(int id, UnityAction callback, bool replace = true) {
        getComponent(id).addButtonListener(callback, replace);
    }
	protected void addButtonListener(string strId, UnityAction callback, bool replace = true) {
		getComponent(strId).addButtonListener(callback, replace);
	}
    /// <summary>
    /// Null button or callback is ignored. When replace is true, listeners previously added from
    /// script are removed first, so opening the window again does not stack a second copy of the
    /// handler.
    /// </summary>
    protected void addButtonListener(Button btn, UnityAction callback, bool replace = true) {
        if(null == btn || null == callback) {
            return;
        }
        if (replace) {
            btn.onClick.RemoveAllListeners();
        }
        btn.onClick.AddListener(callback);
    }

    protected void addToggleListener(int id,UnityAction<bool> callback, bool replace = true)
    {
        getComponent(id).addToggleListener(callback, replace);
    }

    /// <summary>
    /// Same pattern as the Button overload, applied to a Toggle's value-changed event.
    /// </summary>
    protected void addToggleListener(Toggle toggle, UnityAction<bool> callback, bool replace = true) {
        if (null == toggle || null == callback) {
            return;
        }
        if (replace) {
            toggle.onValueChanged.RemoveAllListeners();
        }
        toggle.onValueChanged.AddListener(callback);
    }

    /// <summary>
    /// Same replace-then-add pattern for a Slider; the callback receives the new float value.
    /// </summary>
    protected void addSliderListener(Slider slider, UnityAction<float> callback, bool replace = true) {
        if (null == slider || null == callback) {
            return;
        }
        if (replace) {
            slider.onValueChanged.RemoveAllListeners();
        }
        slider.onValueChanged.AddListener(callback);
    }

  

    /// <summary>
    /// Same replace-then-add pattern for an InputField; the callback receives the current text on
    /// each edit.
    /// </summary>
    protected void addInputValueChanageListener(InputField input, UnityAction<string> callback,bool replace = true) {

        if(null == input || null == callback)
        {
            return;
        }
        if(replace)
        {
            input.onValueChanged.RemoveAllListeners();
        }
        input.onValueChanged.AddListener(callback);
    }

    /// <summary>
    /// The child's own Image receives the sprite named spName through the Res singleton.
    /// </summary>
    protected void setImage(int id, string spName) {
        getComponent(id).setImage(spName);
    }
    protected void setImage(string id, string spName) {
        getComponent(id).setImage(spName);
    }
    protected void setImage(Image img,string spName)
    {
        SingletonTemplate<Res>.Singleton.SetImageSprite(img,spName);
    }

    /// <summary>
    /// content is a string.Format pattern, so setText(2, "{0}/{1}", 3, 5) writes "3/5".
    /// </summary>
    protected void setText(int id, string content, params object[] args) { 
        getComponent(id).setText(content, args);
    }
   
	/// <summary>
	/// When the key is missing, this logs an error naming the key and returns. Content is written
	/// verbatim, so braces are not treated as format slots.
	/// </summary>
	protected void setText(string strId, string content) {
        UIComponent component = getComponent(strId);
        if(null == component) {
            Debug.LogError(strId + "  不存在UI中");
            return;
        }
		component.setText(content);
	}
	/// <summary>
	/// Formats content with args directly onto the given Text.
	/// </summary>
	protected void setText(Text text, string content, params object[] args){
		text.text = string.Format(content, args);
	}

    /// <summary>
    /// Forwards the flag to WindowManager.windowEvtToggle.
    /// </summary>
    protected void windowEvtToggle(bool b) {
        SingletonTemplate<WindowManager>.Singleton.windowEvtToggle(b);
    }
    protected void openPlayerPropertyWindow()
    {
    }
    protected void openPlayerPropertyWindow(object param)
    {
    }
}
