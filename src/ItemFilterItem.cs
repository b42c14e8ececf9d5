/*
 * One row of the filter list. SetData takes a filter, whether it is selected, and its position,
 * then colors the title, icon and background from the inspector colors. Hot filters swap the type
 * icon for the hot icon and always use the active title color. A click reports the stored filter
 * and index back through hdlFilterClicked.
 */
using System;
using UnityEngine;

public class ItemFilterItem : MonoBehaviour {
	public UILabel lblTitle;
	public UISprite sprFocus;
	public UISprite sprFocusIcon;
	public UISprite sprNoFocusIcon;
	public UISprite sprBg;
	public UISprite sprTypeIcon;
	public UISprite sprHotIcon;
	public Color colNormal;
	public Color colActive;
	public Color colFocusBg;
	public Color colNotFocusBg;
	public Color colHotNotFocusBg;

	public Color colIconActive;
	public Color colIconNormal;
	public Color colIconHotActive;
	public Color colIconHotNormal;

	public Action<ItemFilterVO, int> hdlFilterClicked;

	private ItemFilterVO mFilter;
	private int mIndex;

	public void SetData(ItemFilterVO filter, bool focus, int index)
	{
		mFilter = filter;
		mIndex = index;
		lblTitle.text = mFilter.GetDispName ();
		sprFocus.gameObject.SetActive (focus);

		if (!filter.isHot)
		{
			lblTitle.color = focus ? colActive : colNormal;
			Utils.SetActive (sprTypeIcon.gameObject, true);
			sprTypeIcon.color = focus ? colIconActive : colIconNormal;
			Utils.SetActive (sprHotIcon.gameObject, false);
			sprTypeIcon.spriteName = filter.GetSpriteName ();
		}
		else
		{
			lblTitle.color = colActive;
			Utils.SetActive (sprTypeIcon.gameObject, false);
			Utils.SetActive(sprHotIcon.gameObject, true);
			sprHotIcon.color = focus ? colIconHotActive : colIconHotNormal;
		}

		// The focus color wins; otherwise hot and normal filters use separate unfocused background
		// colors.
		sprBg.color = focus ? colFocusBg : filter.isHot ? colHotNotFocusBg : colNotFocusBg;

		Utils.SetActive (sprFocusIcon.gameObject, focus);
		Utils.SetActive(sprNoFocusIcon.gameObject, !focus);
	}

	/// <summary>
	/// NGUI sends OnClick to the clicked object. hdlFilterClicked must already be set, as
	/// ItemFilterView does when it creates a row.
	/// </summary>
	protected virtual void OnClick()
	{
		hdlFilterClicked (mFilter, mIndex);
	}
}
