/*
 * Cell view base that reaches its UI elements through a UIInterface looked up at cache time, with
 * helpers to wire buttons and toggles, set images and text, and track the coroutines it starts.
 * Lookups return null or an empty string when no interface is cached. The int-id helpers, and the
 * string overloads of addButtonListener, setImage and setText, use the looked-up component
 * directly, so they need a cached interface and a matching id.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections;

public class SampleUICell : SampleWindowCell {

	protected UIInterface	mInterface;
	protected List<long> mCoroutines = new List<long>();

	/// <summary>
	/// Sealed, so subclasses cannot override it and the interface is always cached after the base
	/// step.
	/// </summary>
	protected sealed override void cacheComponents(){
		base.cacheComponents();
		mInterface = TransformExt.GetComponent<UIInterface>();
	}
	protected sealed override void clearComponents(){
		base.clearComponents();
		mInterface = null;
	}
	
	protected UIComponent getComponent(int id){
		if(mInterface == null)
		{
			return null;
		}
		return mInterface.getComponent(id);
	}

	protected UIComponent getComponent(string strId){
		if(mInterface == null)
		{
			return null;
		}
		return mInterface.getComponent(strId);
	}

	protected string getLanguage(int id, params object[] args){
		if(mInterface == null)
		{
			return "";
		}
		return mInterface.getLanguage(id, args);
	}

	protected string getParam(int id){
		if(mInterface == null)
		{
			return "";
		}
		return mInterface.getParam(id);
	}
	
	protected T getComponent<T>(int id) where T : Component{
		return getComponent(id).GetComponent<T>();
	}

	protected T getComponent<T>(string strIndex) where T : Component{
		UIComponent com = getComponent(strIndex);
		// A missing component yields default(T), which is null for component types.
		if(com == null)
		{
			return default(T);
		}
		return com.GetComponent<T>();
	}
	
	protected GameObject getGameobject(int id){
		return getComponent(id).gameObject;
	}

	protected GameObject getGameobject(string strIndex){
		UIComponent com = getComponent(strIndex);
		if(com == null)
		{
			return null;
		}
		return com.gameObject;
	}

	protected void setGameobjectActive(string strIndex, bool active){
		UIComponent com = getComponent(strIndex);
		if(com == null)
		{
			return;
		}
		com.gameObject.SetActive(active);
	}
	
	protected void addButtonListener(int id, UnityAction callback, bool replace = true){
		getComponent(id).addButtonListener(callback, replace);
	}

	protected void addButtonListener(string strIndex, UnityAction callback, bool replace = true){
		getComponent(strIndex).addButtonListener(callback, replace);
	}

	protected void addButtonListener(Button btn, UnityAction callback, bool replace = true){
		if(btn == null || callback == null)
		{
			return;
		}
		// With replace, RemoveAllListeners clears listeners added from code; handlers set in the
		// Inspector stay attached.
		if(replace){
			btn.onClick.RemoveAllListeners();
		}
		btn.onClick.AddListener(callback);
	}

	protected void addToggleListener(int id, UnityAction<bool> callback, bool replace = true){
		getComponent(id).addToggleListener(callback, replace);
	}
	
	protected void addToggleListener(Toggle toggle, UnityAction<bool> callback, bool replace = true){
		if(toggle == null || callback == null)
		{
			return;
		}
		if(replace){
			toggle.onValueChanged.RemoveAllListeners();
		}
		toggle.onValueChanged.AddListener(callback);
	}

	protected void setImage(int id, string spName){
		getComponent(id).setImage(spName);
	}

	protected void setImage(string strIndex, string spName){
		getComponent(strIndex).setImage(spName);
	}

	protected void setText(int id, string content, params object[] args){
		getComponent(id).setText(content, args);
	}

	protected void setText(string strIndex, string content){
		getComponent(strIndex).setText(content);
	}

	protected void setText(Text text, string content, params object[] args){
		// string.Format parses content even when args is empty, so literal braces must be doubled
		// or it throws FormatException.
		text.text = string.Format(content, args);
	}

	protected void setText(Text text, int languageId, params object[] args){
		string content = BeanFactory.getLanguageContent(languageId);
		text.text = string.Format(content, args);
	}

	public void stopCoroutine(long id){
		CoroutineManager.Singleton.stopCoroutine(id);
		// The stop request goes to the manager even for ids not in this cell's list. Only the
		// first matching entry is removed.
		int i = mCoroutines.IndexOf(id);
		if(i >= 0)
		{
			mCoroutines.RemoveAt(i);
		}
	}

	/// <summary>
	/// Records the manager's id so the cell keeps a list of the coroutines it started.
	/// </summary>
	public long startCoroutine(IEnumerator co){
		long id = CoroutineManager.Singleton.startCoroutine(co);
		mCoroutines.Add(id);
		return id;
	}

	protected void playChooseVoice(){
		SingletonBehaviour<AudioManager>.Singleton.playVoice(2055, false);
	}
}
