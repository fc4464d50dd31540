/*
 * Base for scroll lists that position SampleCell entries inside a ScrollRect's content and let
 * each cell react to the visible area. Awake fills unset references and subscribes to scroll
 * changes. setDatas hands every cell the shared pool and its index, then subclasses lay the cells
 * out. Each scroll change or goToIndex call runs display.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class SampleContainer : MonoBehaviour {

	public RectTransform 	MaskContent;
	public ScrollRect 		Scroll;
	public RectTransform 	RtContent;

	protected List<SampleCell>	mCells;
	protected SamplePool		mPool = new SamplePool();

	private void Awake(){
		if(MaskContent == null)
		{
			MaskContent = GetComponent<RectTransform>();
		}
		if(Scroll == null)
		{
			Scroll = GetComponent<ScrollRect>();
		}
		// Falls back to the first child, so an unassigned content needs at least one child under
		// this object.
		if(RtContent == null)
		{
			RtContent = transform.GetChild(0).GetComponent<RectTransform>();
		}
		if(Scroll.content == null)
		{
			Scroll.content = RtContent;
		}
		Scroll.onValueChanged.AddListener(onScrollChanged);
	}
	
	private void OnDestroy(){
		MaskContent = null;
		Scroll = null;
		RtContent = null;
		mCells = null;
		mPool = null;
	}
	
	private void onScrollChanged(Vector2 vec){
		if(mCells == null)
		{
			return;
		}
		display();
	}

	protected virtual void setAnchor(){}
	
	public virtual void display(){}

	public virtual void setDatas(List<SampleCell> cells){
		// Passing the same list again is a no-op, even if its contents have changed since the last
		// call.
		if(mCells == cells)
		{
			return;
		}
		if(mCells != null)
		{
			foreach(var item in mCells)
			{
				item.clear();
			}
		}
		mCells = cells;
		int index = 0;
		foreach(var item in mCells)
		{
			item.setPool(mPool);
			item.setIndex(index++);
		}
		setAnchor();
	}
	
	public virtual void setDatas(GameObject mCellSample, System.Collections.IList dataList)
	{
		List<SampleCell> cells = new List<SampleCell>();
		
		foreach(var item in dataList)
		{
			SampleCell cell = new SampleCell();
			cell.init(mCellSample, item);
			cells.Add(cell);
		}
		
		setDatas(cells);
	}

	/// <summary>
	/// Out-of-range indices are ignored, including the -1 that the cell overload gets for an
	/// unknown cell. display runs after the move so cells are checked against the new position.
	/// </summary>
	public void goToIndex(int index){
		if(index < 0 || index >= mCells.Count)
		{
			return;
		}
		moveToIndex(index);
		display();
	}

	public void goToIndex(SampleCell cell){
		int index = mCells.IndexOf(cell);
		goToIndex(index);
	}

	protected virtual void moveToIndex(int index){}

	public virtual void gotoOffset(float offset){}

	public virtual float getOffset(){ return 0; }

	public void stopMovement(){
		Scroll.StopMovement();
	}
}
