/*
 * UI child window that takes the UIInterface from its own transform when components are cached and
 * reads components, localized text and params through it by int or string id. Its helpers wire
 * button and toggle callbacks and set images and text, either on UIComponents found that way or on
 * Unity components passed in directly. Only the lookups that return a UIComponent, language string
 * or param check for a missing interface. The other id-based helpers call straight through the
 * looked-up component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public class BaseUIChildWindow : BaseChildWindow {

    protected UIInterface mInterface;

    /// <summary>
    /// Name and prefab path are both empty strings, so these windows get no name or prefab path
    /// from this constructor.
    /// </summary>
    public BaseUIChildWindow() : base(string.Empty, string.Empty) { }

    #region INIT
    /// <summary>
    /// 前置预加载组件    
    /// </summary>
    protected override void  cacheComponents() {
        base.cacheComponents();
        // The interface must sit on this window's own transform, and every id lookup below depends
        // on it being found here.
        mInterface = TransformExt.GetComponent<UIInterface>();
    }

    protected override void clearComponents() {
        base.clearComponents();
        // Cleared together with the base components, so id lookups after clearComponents return
        // null or an empty string.
        mInterface = null;
    }
    #endregion

    #region UNITY COMPONENT
    protected UIComponent getComponent(int id)
    {
        // Without an interface the lookup gives null rather than throwing, and callers that
        // dereference the result must allow for that.
        if (mInterface == null)
        {
            return null;
        }
        return mInterface.getComponent(id);
    }

    protected UIComponent getComponent(string strId)
    {
        if (mInterface == null)
        {
            return null;
        }
        return mInterface.getComponent(strId);
    }

    protected string getLanguage(int id, params object[] args)
    {
        if (mInterface == null)
        {
            return string.Empty;
        }
        return mInterface.getLanguage(id, args);
    }

    protected string getParam(int id)
    {
        if (mInterface == null)
        {
            return string.Empty;
        }
        return mInterface.getParam(id);
    }

    /// <summary>
    /// No null guard here, so a missing interface or unknown id throws when GetComponent is called
    /// on the null result; use it only after cacheComponents has found a UIInterface.
    /// </summary>
    protected T getComponent<T>(int id) where T : Component
    {
        return getComponent(id).GetComponent<T>();
    }

    protected T getComponent<T>(string strId) where T : Component {
        return getComponent(strId).GetComponent<T>();
    }
    #endregion

    #region GAMEOBJECT 
    /// <summary>
    /// Like the typed getters, this dereferences the lookup directly, so it needs a resolved
    /// component.
    /// </summary>
    protected GameObject getGameobject(int id)
    {
        return getComponent(id).gameObject;
    }

    protected GameObject getGameobject(string id) {
        return getComponent(id).gameObject;
    }
    #endregion

    #region EVENT LISTENER
    protected void addButtonListener(int id, UnityAction callback, bool replace = true) {
        getComponent(id).addButtonListener(callback, replace);
    }

    protected void addButtonListener(string id, UnityAction callback, bool replace = true) {
        getComponent(id).addButtonListener(callback, replace);
    }

    protected void addButtonListener(Button btn, UnityAction callback, bool replace = true) {
        if (btn == null || callback == null) {
            return;
        }
        // With replace true, all earlier click listeners are dropped first, so calling this again
        // for the same button swaps the handler instead of stacking a second one.
        if (replace) {
            btn.onClick.RemoveAllListeners();
        }
        btn.onClick.AddListener(callback);
    }

    protected void addToggleListener(int id, UnityAction<bool> callback, bool replace = true) {
        getComponent(id).addToggleListener(callback, replace);
    }

    protected void addToggleListener(Toggle toggle, UnityAction<bool> callback, bool replace = true) {
        if (toggle == null || callback == null) {
            return;
        }
        // Same replace rule as buttons: true clears every value-changed listener before the new
        // callback is added.
        if (replace) {
            toggle.onValueChanged.RemoveAllListeners();
        }
        toggle.onValueChanged.AddListener(callback);
    }
    #endregion

    #region COMPONENT VALUE
    protected void setImage(int id, string spName) {
        getComponent(id).setImage(spName);
    }

    protected void setImage(string id, string spName)
    {
        // This string-id overload returns quietly when the id resolves to nothing, while the
        // int-id overload calls through directly.
        UIComponent com = getComponent(id);
        if (com == null)
        {
            return;
        }
        com.setImage(spName);
    }

    protected void setImage(Image img, string spName)
    {  
        // Goes straight to the atlas path in Res, so spName may be "atlas;sprite" or a bare sprite
        // name resolved against the image's current texture.
        Res.Singleton.SetImageSprite(img, spName);
    }

    protected void setText(int id, string content, params object[] args) {
        getComponent(id).setText(content, args);
    }

    protected void setText(string id, string content)
    {
        getComponent(id).setText(content);
    }

    protected void setText(Text text, string content, params object[] args){
        // string.Format treats braces in content as placeholders, so a literal brace or a
        // placeholder index beyond args throws FormatException.
        text.text = string.Format(content, args);
    }

    protected void setText(Text text, int languageId, params object[] args)
    {
        // The text comes from BeanFactory by language id, not through mInterface.getLanguage, so
        // this works even when no interface was cached.
        string content = BeanFactory.getLanguageContent(languageId);
        text.text = string.Format(content, args); ;
    }
    #endregion

}
