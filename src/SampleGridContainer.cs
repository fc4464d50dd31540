/*
 * Vertical scrolling grid laid out row by row from the top-left, with rowNum cells per row.
 * setDatas places each cell and sizes the content from the last one. moveToIndex and gotoOffset
 * set anchoredPosition.y, which grows as the list scrolls down, and display derives the visible
 * rectangle from the normalized scroll position.
 */
using System.Collections.Generic;
using UnityEngine;

public class SampleGridContainer : SampleContainer {

	public float CellSpace = 0;
	public float BeginOffset = 0;
	public float EndOffset = 0;
	public float leftOffset = 0;
	public float rightOffset = 0;

	public int rowNum = 4;

	protected override void setAnchor(){
		Scroll.vertical = true;
		Scroll.horizontal = false;
		
		RtContent.anchorMin = new Vector2(0, 1);
		RtContent.anchorMax = new Vector2(0, 1);
		RtContent.pivot = new Vector2(0, 1);
		
		foreach( var item in mCells){
			item.setAnchor(new Vector2(0, 1), new Vector2(0, 1), new Vector2(0, 1));
		}
	}
	
	public override void display(){
		// The visible band's y is how far the top has scrolled. For example, content 1000, mask
		// 400 and normalized 0.25 give 600 × 0.75 = 450.
		Rect displayArea = new Rect(0, (RtContent.sizeDelta.y - MaskContent.sizeDelta.y) * (1 -Scroll.verticalNormalizedPosition), MaskContent.sizeDelta.x, MaskContent.sizeDelta.y);
		foreach(var item in mCells){
			item.display(displayArea, RtContent);
		}
	}

	public override void setDatas(List<SampleCell> cells){
		base.setDatas(cells);
		
		Vector2 pos = Vector2.zero;
		Vector2 num = Vector2.zero;

		int count = 1;
		// With rowNum 4, cells 100×80, CellSpace 10, leftOffset 5 and BeginOffset 20, cells 0–3
		// sit at x 5, 115, 225 and 335 with y 20, and cell 4 sits at (5, 110). Width uses the last
		// cell's size: 5 + 400 + 30 + rightOffset.
		for(int i = 0; i < cells.Count; i++)
		{
			if(i == 0)
			{
				pos += new Vector2(leftOffset, BeginOffset);
			}
			cells[i].setRect(pos);

			if( i == cells.Count - 1)
			{
				num += pos;
				num.x = leftOffset;
				num.x += cells[i].getSize().x * rowNum;
				num.y += cells[i].getSize().y;
				num += Vector2.up * EndOffset;
				num += Vector2.right * CellSpace * (rowNum - 1);
				num += Vector2.right * rightOffset;
			}else{
				if(count % rowNum == 0){
					pos += Vector2.up * (cells[i].getSize().y + CellSpace);
					pos.x = leftOffset;
				}else{
					pos += Vector2.right * (cells[i].getSize().x + CellSpace);
				}
			}
			
			count++;
		}
		
		RtContent.sizeDelta = num;
	}

	protected override void moveToIndex(int index){
		// Rounds down to the row's first cell, so index 6 with rowNum 4 scrolls to cell 4. y is
		// capped at the maximum scroll, which is content height minus mask height, or 0.
		index = index - index % rowNum;
		Vector2 vec = mCells[index].getPos();
		vec.y = Mathf.Min(vec.y - BeginOffset, Mathf.Max(0, RtContent.sizeDelta.y - MaskContent.sizeDelta.y));
		RtContent.anchoredPosition = new Vector2(-vec.x + leftOffset, vec.y);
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
