/*
 * Window cell bound to one SampleCell, from which it reads its display state and index. create<T>
 * builds a subclass instance with its owner window and cell set, and onDestroy drops the cell
 * reference.
 */
using UnityEngine;

public class SampleWindowCell : BaseWindowCell {

	private SampleCell		mSampleCell;

	public bool getDisplayState(){
		if(mSampleCell == null)
		{
			return false;
		}
		return mSampleCell.getDisplayState();
	}
	public int getIndex(){
		return mSampleCell.getIndex ();
	}

	public static T create<T>(BaseWindow window, SampleCell cell)where T : SampleWindowCell, new(){
		T content = new T();
		content.mOwner = window;
		content.mSampleCell = cell;
		return content;
	}

	public override void onDestroy(){
		base.onDestroy();
		mSampleCell = null;
	}
}
