using UnityEngine;

/// <summary>
/// One entry of a Sample*Container: its place in the content (x right, y down from the top) and,
/// while it touches the visible area, a view taken from the container's pool. The window cells
/// derive from it, so create returns the cell itself; the SampleWindowCell it makes is handed a
/// stand-in that answers getIndex and getDisplayState for that cell.
/// </summary>
public class SampleCell {

	private GameObject	mTemplate;
	private SamplePool	mPool;
	private int			mIndex;
	private Vector2		mSize;
	private Vector2		mPos;
	private Vector2		mAnchorMin = new Vector2(0, 1);
	private Vector2		mAnchorMax = new Vector2(0, 1);
	private Vector2		mPivot = new Vector2(0, 1);
	private SampleCell	mTarget;
	protected GameObject	mCellObj;

	/// <summary>
	/// size overrides the template's size; sampleData becomes the cell's mDatas.
	/// </summary>
	public static T create<T>(GameObject template, BaseWindow owner, Vector2? size = null, params object[] sampleData) where T : SampleWindowCell, new(){
		SampleCell proxy = new SampleCell();
		T cell = SampleWindowCell.create<T>(owner, proxy);
		proxy.mTarget = cell;
		cell.init(template, sampleData);
		cell.setDatas(sampleData);
		if(size.HasValue)
		{
			cell.mSize = size.Value;
		}
		return cell;
	}

	public void init(GameObject template, params object[] datas){
		mTemplate = template;
		RectTransform rt = template.GetComponent<RectTransform>();
		if(rt != null)
		{
			mSize = rt.sizeDelta;
		}
	}

	public T GetCellUI<T>() where T : SampleWindowCell{
		return this as T;
	}

	public void setPool(SamplePool pool){
		mPool = pool;
	}

	public void setIndex(int index){
		mIndex = index;
	}

	public int getIndex(){
		return mTarget != null ? mTarget.mIndex : mIndex;
	}

	public Vector2 getSize(){
		return mSize;
	}

	public void setRect(Vector2 pos){
		mPos = pos;
		if(mCellObj != null)
		{
			applyRect(mCellObj.GetComponent<RectTransform>());
		}
	}

	public Vector2 getPos(){
		return mPos;
	}

	public bool getDisplayState(){
		return (mTarget != null ? mTarget.mCellObj : mCellObj) != null;
	}

	public void setAnchor(Vector2 anchorMin, Vector2 anchorMax, Vector2 pivot){
		mAnchorMin = anchorMin;
		mAnchorMax = anchorMax;
		mPivot = pivot;
		if(mCellObj != null)
		{
			applyRect(mCellObj.GetComponent<RectTransform>());
		}
	}

	/// <summary>
	/// Shows the cell when its rect touches area (in the same top-down coordinates) and hides it
	/// otherwise; edges count as touching.
	/// </summary>
	public void display(Rect area, RectTransform parent){
		bool inside = mPos.x <= area.x + area.width && mPos.x + mSize.x >= area.x
			&& mPos.y <= area.y + area.height && mPos.y + mSize.y >= area.y;
		if(!inside)
		{
			hide();
			return;
		}
		if(mCellObj != null)
		{
			return;
		}
		mCellObj = mPool.pop(mTemplate.GetInstanceID(), mTemplate);
		mCellObj.transform.SetParent(parent, false);
		mCellObj.SetActive(true);
		applyRect(mCellObj.GetComponent<RectTransform>());
		showView();
	}

	private void applyRect(RectTransform rt){
		if(rt == null)
		{
			return;
		}
		rt.anchorMin = mAnchorMin;
		rt.anchorMax = mAnchorMax;
		rt.pivot = mPivot;
		rt.anchoredPosition = new Vector2(mPos.x, -mPos.y);
	}

	protected virtual void showView(){}

	protected virtual void hideView(){}

	private void hide(){
		if(mCellObj == null)
		{
			return;
		}
		hideView();
		mCellObj.SetActive(false);
		mPool.push(mTemplate.GetInstanceID(), mCellObj);
		mCellObj = null;
	}

	/// <summary>
	/// Returns the view to the pool and ends the cell; it is not used again.
	/// </summary>
	public void clear(){
		hide();
		onDestroy();
	}

	public virtual void onDestroy(){}
}
