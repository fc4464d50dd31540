using UnityEngine;

/// <summary>
/// A list entry owned by a window. Like BaseWindow it holds its data all the time and a view only
/// while shown: showing runs cacheComponents, addListeners and onShow, hiding undoes the first two.
/// </summary>
public class BaseWindowCell : SampleCell {

	protected BaseWindow	mOwner;
	protected object[]		mDatas;

	public Transform TransformExt {
		get {
			if(mCellObj == null)
			{
				return null;
			}
			return mCellObj.transform;
		}
	}

	public void setDatas(object[] datas){
		mDatas = datas;
	}

	protected override void showView(){
		cacheComponents();
		addListeners();
		onShow();
	}

	protected override void hideView(){
		removeListeners();
		clearComponents();
	}

	protected virtual void cacheComponents(){}

	protected virtual void clearComponents(){}

	protected virtual void addListeners(){}

	protected virtual void removeListeners(){}

	protected virtual void onShow(){}

	public override void onDestroy(){
		mOwner = null;
	}
}
