/*
 * Runs the life of a UI window. onOpen stores the parent transform, parameter and layout, then the
 * base chain loadRes, onResLoaded, onShow runs synchronously. onShow instantiates the prefab by
 * Name, parents it as the last sibling, plays the open sound, then calls the cacheComponents and
 * addListeners hooks. onClose undoes this: it closes the regular child and the special children,
 * stops tracked coroutines and delayed calls, clears listeners and event-trigger handlers,
 * releases the prefab and unbinds properties. IsOpen guards onOpen and onClose against repeated
 * calls, and repeatOpen bypasses that guard.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;

public class BaseWindow {

    /// <summary>
    /// Used as the instancing key, as the GameObject name, in the sound filter and when releasing
    /// resources.
    /// </summary>
    public string Name;
    /// <summary>
    /// Here it only appears in the error logged when instancing fails.
    /// </summary>
    public string PrefabPath;

    protected GameObject mWinPrefab;
    /// <summary>
    /// Set by setParentWin, or by the parent's openChildWindow.
    /// </summary>
    protected BaseWindow mParent = null;
    /// <summary>
    /// At most one regular child; opening another through openChildWindow closes the current one
    /// first.
    /// </summary>
    protected BaseWindow mChild = null;

    /// <summary>
    /// The transform the prefab is attached under. Windows opened through openChildWindow are
    /// attached to this same transform.
    /// </summary>
    protected Transform mParentTrans = null;
    protected UILayout mLayout;
    /// <summary>
    /// Cleared in onClose; openSpecialChildWindow overwrites it on a reused child.
    /// </summary>
    protected object mWinParam = null;

    protected bool mLateOpened = false; // 延迟打开

    public bool IsOpen {
        get;
        protected set;
    }


    /// <summary>
    /// Multicast delegate built up by addCellEvent and removeCellEvent.
    /// </summary>
    protected System.Action mWinCellCallback = null;
    public BaseWindow(string name) {
        Name = name;
    }

    public BaseWindow(string name, string prefabPath) {
        Name = name;
        PrefabPath = prefabPath;
    }

    public void setParentWin(BaseWindow window) {
        mParent = window;
    }

    /// <summary>
    /// Null until onShow has successfully instantiated the prefab.
    /// </summary>
    public Transform TransformExt
    {
        get {
            if(null != mWinPrefab) {
                return mWinPrefab.transform;
            }
            return null;
        }
    }
    public BaseWindow getParent() {
        return mParent;
    }
    public BaseWindow getChild() {
        return mChild;
    }
    /// <summary>
    /// Relative lookup via Transform.Find, for example "Bg/Title" under the window root.
    /// </summary>
    public Transform getChild(string path) {
        return TransformExt.Find(path);
    }

    /// <summary>
    /// Does nothing while already open. With the base loadRes the prefab exists when this returns,
    /// unless instancing failed.
    /// </summary>
    public virtual void onOpen(Transform parent,object winParam = null,UILayout layout = UILayout.Center,UILayer layer = UILayer.Popup) {
        if (!IsOpen) {
            IsOpen = true;
            mParentTrans = parent;
            mWinParam = winParam;

            mLayout = layout;

            loadRes();
        }
    }

    /// <summary>
    /// Skips the IsOpen check, so each call runs the load chain again and onShow instantiates the
    /// window once more.
    /// </summary>
    public virtual void repeatOpen(Transform parent, object winParam = null, UILayout layout = UILayout.Center, UILayer layer = UILayer.Popup) {
        IsOpen = true;
        mParentTrans = parent;
        mWinParam = winParam;
        mLayout = layout;
        loadRes();
    }

    /// <summary>
    /// The base versions chain straight through: loadRes, then onResLoaded, then onShow.
    /// </summary>
    protected virtual void loadRes()
    {
        onResLoaded();

    }

    protected virtual void onResLoaded()
    {
        onShow();
    }
    protected virtual void onShow() {

		
        // 步骤0 : 生成窗口
		GameObject go = SingletonTemplate<Res>.Singleton.InstanceWindow(Name);
		mWinPrefab = go;
		// If instancing fails, IsOpen stays true and no hooks run; a later onClose sees mWinPrefab
		// is null and only clears IsOpen.
		if(null == mWinPrefab) {
			Debug.LogError("找不到窗口:" + Name + "_" + PrefabPath);
			return;
		}
        mWinPrefab.transform.localScale = Vector3.one;
        mWinPrefab.name = Name;
        // Passing false keeps the prefab's local position, rotation and scale rather than its
        // world pose.
        mWinPrefab.transform.SetParent(mParentTrans, false);
        // SetParent already appends the window, so childCount - 1 is its own index; it stays drawn
        // above earlier siblings.
        mWinPrefab.transform.SetSiblingIndex(mParentTrans.childCount - 1);
        openwindowvoice();
        // cacheComponents must run before addListeners, because listener setup in subclasses reads
        // the cached components.
        cacheComponents();
        mLateOpened = false;
        addListeners();
    }

    public virtual void onUpdate(float deltaTime) {	
        if (!IsOpen) {
            return;
        }
    }

    public virtual void onClose() {

        // A window whose prefab never appeared is treated as closed.
        if (null == mWinPrefab) {
            IsOpen = false;
        }

        if (!IsOpen) {
            return;
        }

		// IsOpen is cleared before child teardown, so any nested call back into onClose returns
		// early.
		IsOpen = false;
        if(null != mChild && mChild.IsOpen) {
            mChild.onClose();
        }

        closeSpecialChildWindow();

        // Order of teardown: tracked coroutines, listeners, trigger handlers, then components, all
        // before unloadRes releases the prefab.
        stopAllCoroutine();
        removeListeners();
        removeUIListeners();
        clearComponents();

        mChild = null;
        mWinParam = null;

        unloadRes();
        closeWindowVoice();
        unbindProperties();
    }

    protected virtual void cacheComponents() {
    }
    
    protected virtual void clearComponents() {
    }

    protected virtual void addListeners() {

    }

    protected virtual void removeListeners() {
    }

    /// <summary>
    /// Combines the callback into the multicast delegate; removeCellEvent detaches the same
    /// instance.
    /// </summary>
    public virtual void addCellEvent(Action callback) {
        mWinCellCallback += callback;
    }

    public virtual void removeCellEvent(Action callback) {
        mWinCellCallback -= callback;
    }

    /// <summary>
    /// Adds without clearing existing listeners, and logs an error when the object has no Button.
    /// </summary>
    protected void addButtonListeners(GameObject btnObj, UnityAction handler) {
        if(null == btnObj || null == handler) {
            return;
        }
        Button btn = btnObj.GetComponent<Button>();
        if(null != btn) {
            btn.onClick.AddListener(handler);
        } else {
            Debug.LogError(btnObj.name + "预制件上没有button组件");
        }
    }

    /// <summary>
    /// Unlike the GameObject overload, this one always removes previous script listeners before
    /// adding.
    /// </summary>
    protected void addButtonListeners(Button btnCmp, UnityAction handler) {
        if (null == btnCmp || null == handler) {
            return;
        }
        btnCmp.onClick.RemoveAllListeners();
        btnCmp.onClick.AddListener(handler);
    }

    /// <summary>
    /// Records each object and event type that resetHandler actually set, so removeUIListeners can
    /// null them on close. A type is stored once per object: registering OnClick twice on one
    /// object leaves a single entry, and the later handler wins.
    /// </summary>
    protected virtual void addUIEventListeners(GameObject go, EventTriggerListener.VoidDelegate handler, UIEventType type = UIEventType.OnClick) {
        if(resetHandler(go, handler, type)) {
			List<UIEventType> types;
            if(mEvtObjs.ContainsKey(go)) {
                types = mEvtObjs.get(go);
				if(types.IndexOf(type) < 0) {
					types.Add(type);
				}
            }else {
                types = new List<UIEventType>();
				if(types.IndexOf(type) < 0) {
					types.Add(type);
				}
                mEvtObjs.add(go, types);
            }
        }
    }
    /// <summary>
    /// Maps each object to the trigger event types assigned to it through addUIEventListeners.
    /// </summary>
    private Map<GameObject, List<UIEventType>> mEvtObjs = new Map<GameObject, List<UIEventType>>();

    /// <summary>
    /// Sets every recorded slot back to null and then forgets the records.
    /// </summary>
    protected virtual void removeUIListeners() {
        foreach(var kv in mEvtObjs.Container) {
            foreach(var itemType in kv.Value) {
                resetHandler(kv.Key, null, itemType);
            }
        }
        mEvtObjs.clear();
    }

    /// <summary>
    /// 重设回调函数
    /// </summary>
    /// <returns><c>true</c>, if handler was reset, <c>false</c> otherwise.</returns>
    /// <param name="go">Go.</param>
    /// <param name="handler">Handler.</param>
    /// <param name="type">Type.</param>
    protected bool resetHandler(GameObject go, EventTriggerListener.VoidDelegate handler, UIEventType type)
    {
        if(null == go){
            return false;
        }
        
        EventTriggerListener evt = EventTriggerListener.Get(go);
        if(null == evt){
            Debug.LogError("EventTriggerListener is null " + go.name);
            return false;
        }
        // Assigns instead of adding, so each listener slot holds one delegate and a new handler
        // replaces the old one. Types not in this switch return false and are therefore not
        // recorded.
        switch(type){
            case UIEventType.OnClick:
            evt.onClick = handler;
            break;
            
            case UIEventType.OnDown:
            evt.onDown= handler;
            break;
            
            case UIEventType.OnEnter:
            evt.onEnter= handler;
            break;
            
            case UIEventType.OnExit:
            evt.onExit= handler;
            break;
            
            case UIEventType.OnSelect:
            evt.onSelect= handler;
            break;
            
            case UIEventType.OnUp:
            evt.onUp= handler;
            break;
            
            case UIEventType.OnUpdateSelect:
            evt.onUpdateSelect= handler;
            break;
            
            default:
            return false;
        }
        
        return true;
    }

    /// <summary>
    /// Ids from CoroutineManager for both coroutines and delayed calls, so stopAllCoroutine on
    /// close cancels both kinds.
    /// </summary>
    protected List<long> mCoroutines = new List<long>();
    public long startCoroutine(IEnumerator co) {
        long id = CoroutineManager.Singleton.startCoroutine(co);
        mCoroutines.Add(id);
        return id;
    }

    /// <summary>
    /// Only the first matching id is removed from the list. An id this window does not track is
    /// still passed to CoroutineManager.
    /// </summary>
    public void stopCoroutine(long id) {
        CoroutineManager.Singleton.stopCoroutine(id);
        int index = mCoroutines.IndexOf(id);
        if (index >= 0) {
            mCoroutines.RemoveAt(index);
        }
    }

    /// <summary>
    /// Called from onClose, so work started through this window does not outlive it.
    /// </summary>
    protected void stopAllCoroutine() {
        foreach(var id in mCoroutines) {
            CoroutineManager.Singleton.stopCoroutine(id);
        }
        mCoroutines.Clear();
    }



    /// <summary>
    /// Delayed calls share the coroutine id list, so cancelDelayCall and onClose stop them like
    /// coroutines.
    /// </summary>
    public long delayCall(float delayedTime, Action callback) {
        long id = CoroutineManager.Singleton.delayedCall(delayedTime, callback);
        mCoroutines.Add(id);
        return id;
    }

    public long delayCall(float delayedTime, Action<System.Object> callback, System.Object param) {
        long id = CoroutineManager.Singleton.delayedCall(delayedTime, callback, param);
        mCoroutines.Add(id);
        return id;
    }

    public void cancelDelayCall(long id) {
        stopCoroutine(id);
    }




    /// <summary>
    /// Hands the instance and Name to WindowBundleManager to release.
    /// </summary>
    protected virtual void unloadRes() {
        SingletonTemplate<WindowBundleManager>.Singleton.ReleaseWinRes(mWinPrefab,Name);
    }

    /// <summary>
    /// Gates playUIAudio only; the open and close sounds use isPlayVoice instead.
    /// </summary>
    protected bool mAudioFlag = true;
    public void playUIAudio(int id)
    {
        if(mAudioFlag)
        {
            SingletonBehaviour<AudioManager>.Singleton.playVoice(id);
        }
    }

    /// <summary>
    /// Plays a fixed sound id when both PlaysWndMusic and isPlayVoice are true.
    /// </summary>
    public void openwindowvoice(){
        if(PlaysWndMusic() && isPlayVoice){
            SingletonBehaviour<AudioManager>.Singleton.playVoice(10013);
        }
    }

    /// <summary>
    /// Set to false on windows opened through openChildWindow or openSpecialChildWindow, which
    /// mutes their open and close sounds.
    /// </summary>
    protected bool isPlayVoice = true;

    protected void closeWindowVoice(){
        if (PlaysWndMusic() && isPlayVoice) {
            SingletonBehaviour<AudioManager>.Singleton.playVoice(2051);
        }
    }
    /// <summary>
    /// The names listed return false, so those windows open and close without the sound; every
    /// other name plays it.
    /// </summary>
    protected virtual bool PlaysWndMusic()
    {
        
        switch (Name)
        {
            case "WindowMainScrene":
            case "WindowLoading":
            case "WindowLoading_login":
            case "WindowLoading_battle":
            case "WindowDeathPrompts":
            case "WindowJiesuan":
            case "WindowTipNotifier":
            case "WindowUpTips":
            case "WindowRollNotifier":
            case "WindowSkillItemExplain":
            case "WindowWait":
            case "WindowGetItemListShow":
            case "WindowDebug":
            case "WindowPlayEnd": 
            case "WindowRuneBag":
            case "WindowHeroAttribute":
                return false;
        }
        return true;
    }
    /// <summary>
    /// After closing the current child, this opens the named window only if WindowManager's map has
    /// it and it is not already open. The opened window gets this window as parent, is muted and
    /// shares mParentTrans. Otherwise mChild still refers to the previous, now closed child.
    /// </summary>
    public virtual void openChildWindow(string name, object winParam = null,UILayout layout = UILayout.Center) {
        if (mChild != null && mChild.IsOpen) {
            mChild.onClose();
        }

		BaseWindow win = SingletonTemplate<WindowManager>.Singleton.getWindowMap().get(name);
        if (win != null && win.IsOpen == false) {
            win.mParent = this;
            win.isPlayVoice = false;
            mChild = win;
            win.onOpen(mParentTrans, winParam,layout);
        }
    }


    /// <summary>
    /// Tracks subscriptions from bindProperty so unbindProperties in onClose removes them together.
    /// </summary>
    PropertyBingderMgr mPropertyBinderMgr = new PropertyBingderMgr();
    protected IPropertybinder bindProperty<T>(XProperty<T> property,System.Action<T> callback, bool callOnFirst = true)
    {
        return mPropertyBinderMgr.bindProperty<T>(property, callback,callOnFirst);
    }
    protected void unbindProperties()
    {
        mPropertyBinderMgr.unbindProperties();  
    }

    List<BaseChildWindow> mSpecialChilds = new List<BaseChildWindow>();
    /// <summary>
    /// Special children attach under this window's own prefab. A window already in the list is not
    /// reopened: its parameter is replaced and onDisplay is called instead.
    /// </summary>
    public void openSpecialChildWindow(string winName, object winParam = null) {
        BaseChildWindow win = SingletonTemplate<WindowManager>.Singleton.getWindow(winName) as BaseChildWindow;
        win.isPlayVoice = false;
        if (mSpecialChilds.Contains(win)) {
            win.mWinParam = winParam;
            win.onDisplay();
            return;
        }
        mSpecialChilds.Add(win);
        win.onOpen(TransformExt, winParam);
        win.isPlayVoice = false;
    }

    /// <summary>
    /// Called from onClose. It closes each special child and empties the list, so the next open
    /// starts fresh.
    /// </summary>
    public void closeSpecialChildWindow() {
        foreach(var win in mSpecialChilds) {
            win.onClose();
        }
        mSpecialChilds.Clear();
    }

    /// <summary>
    /// onDesappear hides a child without removing it from the list, so onClose still closes it.
    /// </summary>
    public void hideSpecialChildWindows() {
        mSpecialChilds.ForEach(win => { win.onDesappear(); });
    }
    /// <summary>
    /// Hides every special child except those whose Name equals name.
    /// </summary>
    public void hideSpecialChildWindowsBut(string name) {
        mSpecialChilds.ForEach(win => { if (win.Name != name) { win.onDesappear(); } });
    }

    /// <summary>
    /// Hides only the special children whose Name matches winName.
    /// </summary>
    public void hideSpecialChildWindow(string winName) {
        mSpecialChilds.ForEach(win => { if (win.Name == winName) { win.onDesappear(); } });
    }
}
