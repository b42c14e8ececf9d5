/*
 * Shows one general's fragment card: icon, quality tint, fragment count against the amount
 * required, and a composite button whose enabled state and frame follow the CompositeVO passed to
 * SetData. Both click methods forward that stored VO to their handler and do nothing before
 * SetData or when no handler is set.
 */
using UnityEngine;
using GDSKit;

public class FragmentComposite : MonoBehaviour
{	
	private static Color disabledColor  = new Color(163 / 255.0f, 172 / 255.0f, 187 / 255.0f);
	private static Color enabledColor = new Color(24 / 255.0f, 197 / 255.0f, 0 / 255.0f);

	public UIButton btnComposite;
	public PolygonSprite sprGeneral;
	public UISprite sprQuality;
	public UISprite sprCompose;
	public UILabel lblFragmentNumber;
	public GeneralColor generalColor;
	
	public class CompositeVO
	{
		public bool canComposite;
		public bool enoughFragmentNumber;
		public bool generalAlreadyExist;
		
		public general_fragment_state fragmentGDS;
		public general_stats generalGDS;
		public int currentNumber;
		public int demandNumber;
	}
	
	public System.Action<CompositeVO> hdlCompositeClick = null;
	public System.Action<CompositeVO> hdlFragmentClick = null;
	
	private CompositeVO _vo;

	public void SetData(CompositeVO vo)
	{
		_vo = vo;
		btnComposite.isEnabled = _vo.canComposite;
		
		sprCompose.spriteName = _vo.canComposite ? "com_frame_activation" : "com_frame_normal";
		
		// general_quality is 1-based here: quality 1 picks colors[0].
		sprQuality.color = generalColor.colors[_vo.generalGDS.general_quality - 1];
		sprGeneral.spriteName = "gnr_icon_" + _vo.generalGDS.general_name.ToLower();
		sprGeneral.ClearAndAddPolygon(DropItem.polys);
		
		if (_vo.enoughFragmentNumber) {
			lblFragmentNumber.text = _vo.currentNumber + "/" + _vo.demandNumber;
			lblFragmentNumber.color = FragmentComposite.enabledColor;
		} else {
			string str1 = "[c4b596]" + _vo.currentNumber + "[-]";
			string str2 = "[f0c067]" + "/" + _vo.demandNumber + "[-]";
		
			lblFragmentNumber.color = Color.white;
			lblFragmentNumber.text = str1 + str2;
		}
	}

	public void OnCompositeClick()
	{
		if (hdlCompositeClick != null && _vo != null) {
			hdlCompositeClick(_vo);
		}
	}
	
	public void OnFragmentClick()
	{
		if (hdlFragmentClick != null && _vo != null) {
			hdlFragmentClick(_vo);
		}
	}
}
