/*
 * Renders a titled block of label/value rows inside a grid and sizes its box collider to that
 * content. SetData destroys the old rows, instantiates one row per entry, lays out the grid and
 * then resizes the collider. GetHeight gives the block's height for a given row count.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class PlayerInfoGroup : MonoBehaviour{

	public UILabel lblTitle;
	
	public GUIAnchor headAnchor;
	public UIGrid detailInfoGrid;
	public BoxCollider boxCol;

	public PlayerInfoGroupItem itemTemplate;

	public void SetData(string titleName, List<PlayerInfoGroupItem.PlayerInfoData> dataList)
	{
		lblTitle.text = DI18n.T(titleName);
		Utils.DestroyAllChildren(detailInfoGrid.gameObject);
		for (int i = 0; i < dataList.Count; i++)
		{
			PlayerInfoGroupItem itemInfo = (Instantiate(itemTemplate.gameObject) as GameObject).GetComponent<PlayerInfoGroupItem>() as PlayerInfoGroupItem;
			Utils.AddChildAndReset(detailInfoGrid.gameObject, itemInfo.gameObject, true, true);
			Utils.SetActive(itemInfo.gameObject, true);
			
			// Rows are named 00, 01, and so on by their index.
			itemInfo.gameObject.name = i.ToString("D2");
			itemInfo.SetData(dataList[i]);
		}
		detailInfoGrid.Reposition();
		
		Vector3 boxSize = boxCol.size;
		boxSize.y = GetHeight(dataList.Count);
		boxCol.size = boxSize;
		
		Vector3 boxCenter = boxCol.center;
		// A center of minus half the height makes the collider extend downward from the block's
		// top.
		boxCenter.y = - (boxSize.y / 2);
		boxCol.center = boxCenter;

	}

	/// <summary>
	/// Header height plus one cell per row, minus the spare gap after the last row. Example: header
	/// 40, cell 30, row 24, 3 rows gives 40 + 90 - 6 = 124.
	/// </summary>
	public float GetHeight(int itemCount)
	{
		return headAnchor.Height + itemCount * detailInfoGrid.cellHeight
			- (detailInfoGrid.cellHeight - itemTemplate.GetComponent<GUIAnchor>().Height);
	}
}
