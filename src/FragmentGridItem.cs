/*
 * Displays one fragment cell: general icon, "x" count, quality-tinted frame, a glow effect for
 * higher qualities, and an upgrade hint. SetData binds a FragmentVO and refreshes everything,
 * while SetNumber changes only the count on the bound VO. The hint shows only when the hint object
 * exists, a VO is bound, needUpgradeFlag is set and UpgradeHintFunc reports the fragment
 * composable.
 */
using UnityEngine;
using System;
using GDSKit;

// Used By FragmentGrid
public class FragmentGridItem : MonoBehaviour
{
	public class FragmentVO
	{
		public general_fragment_state fragmentGDS;
		public int fragmentNumber;
		public general_stats generalGDS;
	}

	public PolygonSprite sprGeneral;
	public UISprite sprQualityFrame;
	public UISprite sprSelectedFrame;
	public UILabel lblNumber;
	
	public GeneralColor generalColor;
	public GameObject effect_template;
	public GameObject upgradeHintFlag;
	
	public bool needUpgradeFlag{ get; set; }
	private GameObject obj_quality_effect;
	
	public Action<string> hdlClick;
	public FragmentVO vo;
	
	void Awake()
	{
		sprGeneral.ClearAndAddPolygon(DropItem.polys);
	}
	
	public void SetData(FragmentVO vo)
	{
		this.vo = vo;
		sprGeneral.spriteName = "gnr_icon_" + vo.generalGDS.general_name.ToLower();
		lblNumber.text = "x" + vo.fragmentNumber;
		sprQualityFrame.color = generalColor.colors[vo.generalGDS.general_quality - 1];
		SetEffectData(vo.generalGDS.general_quality);
		UpdateUpgradeFlag();
	}
	
	public void SetNumber(int number) {
		Utils.AssertNotNull(vo);
		// The count is written into the bound VO object itself, so any list holding the same
		// FragmentVO sees the new number.
		vo.fragmentNumber = number;
		lblNumber.text = "x" + vo.fragmentNumber;
		UpdateUpgradeFlag();
	}
	
	private void UpdateUpgradeFlag() {
		if (null != upgradeHintFlag) {
			if (   (null != vo)
			    && needUpgradeFlag) {
				upgradeHintFlag.SetActive(UpgradeHintFunc.IsFragmentComposable(vo.fragmentGDS.general_fragment_name));
			} else {
				upgradeHintFlag.SetActive(false);
			}
		}
	}
	
	public void OnFragmentClick()
	{
		if (null != hdlClick) {
			hdlClick(vo.fragmentGDS.general_fragment_name);
		}
	}

	public void SetSelected(bool selected)
	{
		Utils.SetActive(sprSelectedFrame.gameObject, selected);
	}
	
	private void SetEffectData(int quality)
	{
		// Quality 3 and above uses the effect; it is instantiated on first need, placed at (69,
		// -69) inside the cell, and reused by later SetData calls.
		if (quality >= 3) {
			if (!obj_quality_effect) {
				obj_quality_effect = GameObject.Instantiate(effect_template) as GameObject;
				Utils.AddChild(gameObject, obj_quality_effect);
				obj_quality_effect.transform.localScale = Vector3.one;
				obj_quality_effect.transform.localPosition = new Vector3(69f, -69f, 0f);
			}
			Utils.SetActive(obj_quality_effect, true);
			MeshFilter[] meshArray = obj_quality_effect.transform.GetComponentsInChildren<MeshFilter>();
			for(int i= 0; i < meshArray.Length; i++) {
				var mesh = meshArray[i].mesh;
				var colorList = new System.Collections.Generic.List<Color>();
				// Every vertex of each mesh under the effect gets the quality color, so quality 4
				// uses colors[3].
				for (int j = 0; j < mesh.vertexCount; j ++) {
					colorList.Add(generalColor.colors[quality - 1]);
				}
				mesh.colors = colorList.ToArray();
			}
		} else {
			// A reused cell bound to a quality below 3 hides the effect left from an earlier
			// binding.
			if (obj_quality_effect) {	// For 刷新GridView
				Utils.SetActive(obj_quality_effect, false);	
			}
		}
	}
}
