/*
 * Horizontal scrolling grid filled column by column: cells stack downward until rowNum are placed,
 * then a new column starts to the right. Scroll offsets are positive distances scrolled left and
 * are stored negated in anchoredPosition.x; display maps the normalized position to the visible
 * band.
 */
using System.Collections.Generic;
using UnityEngine;

public class SampleGridHorizonContainer : SampleContainer {

	public float CellSpace = 0;
	public float BeginOffset = 0;
	public float EndOffset = 0;
	public float upOffset = 0;
	public float downOffset = 0;

	public int rowNum = 4;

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
		// The visible band's x is measured from the left edge. For example, content 1200, mask 500
		// and normalized 0.5 give 700 × 0.5 = 350.
		Rect displayArea = new Rect((RtContent.sizeDelta.x - MaskContent.sizeDelta.x) * Scroll.horizontalNormalizedPosition, 0, MaskContent.sizeDelta.x, MaskContent.sizeDelta.y);
		foreach(var item in mCells){
			item.display(displayArea, RtContent);
		}
	}

	public override void setDatas(List<SampleCell> cells){
		base.setDatas(cells);
		
		Vector2 pos = Vector2.zero;
		Vector2 num = Vector2.zero;

		int count = 1;
		// With rowNum 2, cells 100×80, CellSpace 10 and BeginOffset 20, cells land at (20,0),
		// (20,90), (130,0) and (130,90). Content size is the last position plus the last cell's
		// size, plus EndOffset on x, so it depends on the last cell alone.
		for(int i = 0; i < cells.Count; i++)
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
				if(count % rowNum == 0){
					pos += Vector2.right * (cells[i].getSize().x + CellSpace);
					pos.y = 0;
				}else{
					pos += Vector2.up * (cells[i].getSize().y + CellSpace);
				}
			}
			
			count++;
		}
		
		RtContent.sizeDelta = num;
	}
	protected override void moveToIndex(int index){
		// Rounds down to the first cell of the index's column before clamping, so index 5 with
		// rowNum 2 scrolls to cell 4.
		index = index - index % rowNum;
		Vector2 vec = mCells[index].getPos();
		vec.x = Mathf.Min(vec.x - BeginOffset, Mathf.Max(0, RtContent.sizeDelta.x - MaskContent.sizeDelta.x));
		RtContent.anchoredPosition = new Vector2(-vec.x, vec.y);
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
