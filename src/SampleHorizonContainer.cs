/*
 * Single-row horizontal list: cells sit left to right from BeginOffset, each CellSpace apart, and
 * the content reaches the last cell's right edge plus EndOffset. Scroll position is a positive
 * distance stored negated in anchoredPosition.x.
 */
using System.Collections.Generic;
using UnityEngine;

public class SampleHorizonContainer : SampleContainer {

	public float CellSpace = 0;
	public float BeginOffset = 0;
	public float EndOffset = 0;

	protected override void setAnchor(){
		Scroll.vertical = false;
		Scroll.horizontal = true;
	
		RtContent.anchorMin = new Vector2(0, 1);
		RtContent.anchorMax = new Vector2(0, 1);
		RtContent.pivot = new Vector2(0, 1);
	
		foreach( var item in mCells){
			item.setAnchor(new Vector2(0, 1), new Vector2(0, 1), new Vector2(0, 1));
		}
	}
	
	public override void display(){
		Rect displayArea = new Rect((RtContent.sizeDelta.x - MaskContent.sizeDelta.x) * Scroll.horizontalNormalizedPosition, 0, MaskContent.sizeDelta.x, MaskContent.sizeDelta.y);
		foreach(var item in mCells){
			item.display(displayArea, RtContent);
		}
	}

	public override void setDatas(List<SampleCell> cells){
		base.setDatas(cells);
		
		Vector2 pos = Vector2.zero;
		Vector2 num = Vector2.zero;
		
		// With cells 120 wide, CellSpace 10, BeginOffset 15 and EndOffset 5, three cells land at x
		// 15, 145 and 275. Content width is 275 + 120 + 5 = 400, and the height is that of the
		// last cell.
		for(int i = 0; i < cells.Count; i ++)
		{
			if(i == 0)
			{
				pos += Vector2.right * BeginOffset;
			}
			cells[i].setRect(pos);
			
			if( i == cells.Count - 1)
			{
				num += pos;
				num += cells[i].getSize();
				num += Vector2.right * EndOffset;
			}else{
				pos += Vector2.right * (cells[i].getSize().x + CellSpace);
			}
		}
		
		RtContent.sizeDelta = num;
	}
	protected override void moveToIndex(int index){
		Vector2 vec = mCells[index].getPos();
		// BeginOffset is not subtracted here. x is only capped at content width minus mask width,
		// or 0 when the content is narrower than the mask.
		vec.x = Mathf.Min(vec.x, Mathf.Max(0, RtContent.sizeDelta.x - MaskContent.sizeDelta.x));
		Vector2 v = new Vector2(-vec.x, vec.y);
		RtContent.anchoredPosition = v;
	}
	public override void gotoOffset(float offset){
		base.gotoOffset(offset);
		offset = Mathf.Min(offset, Mathf.Max(0, RtContent.sizeDelta.x - MaskContent.sizeDelta.x));
		RtContent.anchoredPosition = new Vector2(-offset, RtContent.anchoredPosition.y);
	}
	public override float getOffset(){
		return -RtContent.anchoredPosition.x;
	}
}
