/*
 * Behaviour placed on each addressable widget, with helpers that act on the Button, Toggle, Image
 * or Text on the same GameObject. DisallowMultipleComponent keeps it to one per object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[DisallowMultipleComponent]
public class UIComponent : MonoBehaviour {
    public string pDescription = "组件自描述";
    
    /// <summary>
    /// Does nothing when there is no Button. With replace true, listeners added earlier from script
    /// are removed first.
    /// </summary>
    public void addButtonListener(UnityAction callback, bool replace = true) {
        Button btn = GetComponent<Button>();
        if (null == btn) {
            return;
        }
        if (replace) {
            btn.onClick.RemoveAllListeners();
        }
        btn.onClick.AddListener(callback);
    }

    public void addToggleListener(UnityAction<bool> callback, bool replace = true)
    {
        Toggle toggle = GetComponent<Toggle>();
        if (null == toggle)
        {
            return;
        }
        if (replace)
        {
            toggle.onValueChanged.RemoveAllListeners();
        }
        toggle.onValueChanged.AddListener(callback);
    }


    public void setImage(string spName) {
        SingletonTemplate<Res>.Singleton.SetImageSprite(GetComponent<Image>(), spName);
    }

	/// <summary>
	/// content is a string.Format pattern, for example "{0}%" with 50 writes "50%".
	/// </summary>
	public void setText(string content, params object[] args) {
		GetComponent<Text>().text = string.Format(content, args);
    }

    public void setText(string content)
    {
        GetComponent<Text>().text = content;
    }
    



}
