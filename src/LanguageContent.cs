/*
 * Fills UI Text labels with language strings by id when the object wakes, then removes the
 * component so the lookup runs only once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SLanguageContent
{
	public Text 	mText = null;
	public int 		mBeanID = 0;

	public void load(){
		if(mText == null)
		{
			return;
		}
		// An id of 0 means the entry was left unset; it is logged and the label keeps its current
		// text.
		if(mBeanID == 0){
			Logger.ExcelErr("UI语言包的数据未填写，请正确填写");
			return;
		}
		mText.text = BeanFactory.getLanguageContent(mBeanID);
	}
}

public class LanguageContent : MonoBehaviour {
	public SLanguageContent[] mContents = null;

	private void Awake(){
		if(mContents != null && mContents.Length > 0)
		{
			foreach(var item in mContents)
			{
				item.load();
			} // for end
		}// if end
		Destroy(this);
	}
}
