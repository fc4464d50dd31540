/*
 * Vertical scrolling grid with separate horizontal and vertical spacing, where every row starts at
 * x 0. Cells fill rowNum per row and the content is sized from the last cell. Scroll position is
 * anchoredPosition.y, which display turns into the visible band from the normalized position.
 */
using System.Collections.Generic;
using UnityEngine;

public class SampleGridVerticalContainer : SampleContainer {

	public float CellSpaceX = 0;
	public float CellSpaceY = 0;
	public float BeginOffset = 0;
	public float EndOffset = 0;

	public int rowNum = 4;

	protected override void setAnchor(){
		Scroll.vertical = true;
		Scroll.horizontal = false;
		
		RtContent.anchorMin = new Vector2(0f, 1f);
		RtContent.anchorMax = new Vector2(0f, 1f);
		RtContent.pivot = new Vector2(0f, 1f);
		
		foreach( var item in mCells){
			item.setAnchor(new Vector2(0f, 1f), new Vector2(0f, 1f), new Vector2(0f, 1f));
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

		int count = 1;
		// With rowNum 3, cells 50×50, CellSpaceX 5, CellSpaceY 8 and BeginOffset 10, cells 0–2 sit
		// at x 0, 55 and 110 with y 10, and cell 3 at (0, 68). Four cells give width 0 + 150 + 10
		// = 160 and height 68 + 50 + EndOffset.
		for(int i = 0; i < cells.Count; i++)
		{
			if(i == 0)
			{
				pos += new Vector2(0f, BeginOffset);
			}
			cells[i].setRect(pos);

			if( i == cells.Count - 1)
			{
				num += pos;
				num.x += cells[i].getSize().x * rowNum;
				num.y += cells[i].getSize().y;
				num += Vector2.up * EndOffset;
				num += Vector2.right * CellSpaceX * (rowNum - 1);
			}
			else
			{
				if(count % rowNum == 0){
					pos += Vector2.up * (cells[i].getSize().y + CellSpaceY);
					pos.x = 0f;
				}else{
					pos += Vector2.right * (cells[i].getSize().x + CellSpaceX);
				}
			}
			
			count++;
		}
		
		RtContent.sizeDelta = num;
	}

	protected override void moveToIndex(int index){
		// Scrolls to the first cell of the index's row. It subtracts BeginOffset from the reported
		// y before capping it at the maximum scroll.
		index = index - index % rowNum;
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
