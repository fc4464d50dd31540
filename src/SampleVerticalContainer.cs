/*
 * Single-column vertical list centred horizontally: the content and every cell anchor at top
 * centre, and cells stack downward from BeginOffset with CellSpace between them. The content is
 * sized from the last cell, and the scroll offset is anchoredPosition.y.
 */
using System.Collections.Generic;
using UnityEngine;

public class SampleVerticalContainer : SampleContainer {

	public float CellSpace = 0;
	public float BeginOffset = 0;
	public float EndOffset = 0;

	protected override void setAnchor(){
		Scroll.vertical = true;
		Scroll.horizontal = false;

		RtContent.anchorMin = new Vector2(0.5f, 1);
		RtContent.anchorMax = new Vector2(0.5f, 1);
		RtContent.pivot = new Vector2(0.5f, 1);

		foreach( var item in mCells){
			item.setAnchor(new Vector2(0.5f, 1), new Vector2(0.5f, 1), new Vector2(0.5f, 1));
		}
	}

	public override void display(){
		Rect displayArea = new Rect(0, (RtContent.sizeDelta.y - MaskContent.sizeDelta.y) * (1 -Scroll.verticalNormalizedPosition), MaskContent.sizeDelta.x, MaskContent.sizeDelta.y);
		foreach(var item in mCells){
			item.display(displayArea, RtContent);
		}
	}

	public override void setDatas(List<SampleCell> cells){
		base.setDatas(cells);

		Vector2 pos = Vector2.zero;
		Vector2 num = Vector2.zero;
		
		// With cells 60 high, CellSpace 4, BeginOffset 8 and EndOffset 8, three cells land at y 8,
		// 72 and 136. Height is 136 + 60 + 8 = 204, and the width is that of the last cell.
		for(int i = 0; i < cells.Count; i ++)
		{
			if(i == 0)
			{
				pos += Vector2.up * BeginOffset;
			}
			cells[i].setRect(pos);

			if( i == cells.Count - 1)
			{
				num += pos;
				num += cells[i].getSize();
				num += Vector2.up * EndOffset;
			}else{
				pos += Vector2.up * (cells[i].getSize().y + CellSpace);
			}
		}

		RtContent.sizeDelta = num;
	}

	protected override void moveToIndex(int index){
		// The index is used without rounding. y minus BeginOffset is capped at content height
		// minus mask height, or 0 when the content fits.
		Vector2 vec = mCells[index].getPos();
		vec.y = Mathf.Min(vec.y - BeginOffset, Mathf.Max(0, RtContent.sizeDelta.y - MaskContent.sizeDelta.y));
		RtContent.anchoredPosition = new Vector2(-vec.x, vec.y);
	}

	public override void gotoOffset(float offset){
		base.gotoOffset(offset);
		offset = Mathf.Min (offset, Mathf.Max(0, RtContent.sizeDelta.y - MaskContent.sizeDelta.y));
		RtContent.anchoredPosition = new Vector2(RtContent.anchoredPosition.x, offset);
	}
	
	public override float getOffset(){
		return RtContent.anchoredPosition.y;
	}
}
