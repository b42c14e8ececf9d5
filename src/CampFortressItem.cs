/*
 * Drives one fortress entry in the fortress UI. InitFortress sets the name, click handler and buff
 * text from a tile id. SetData sets the occupation sprites, colors, animation and effects from a
 * FrontierFortress message, and OnHeartBeat redraws the progress bar from the stored message. The
 * bar shows the remaining occupation time against totalOccTime, which Start reads from the
 * fortress_occupied_time parameter multiplied by 60, falling back to 1200.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GDSKit;

public class CampFortressItem : MonoBehaviour {
	#region variables
	public UILabel lbFortressName;
	public UIButton coordButton;
	public LoadTexture buildingTex;
	public GameObject notOccspriteObj;
	public UISprite sprOccCamp;
	public UILabel lbTotoalTime;
	public FortressBuffItem buffItem;
	public UIProgressBar progress;
	public UISprite progressFront;
	public UISprite progressThumb;
	public UILabel buffTitle;
	public GameObject occSucessObj;
	public UILabel lbOcccSucess;
	public GameObject effectSucess;
	public Animator anim;
	public Color myCampProgressFrontColor;
	public Color otherCampProgressColor;
	public Color normalBuffDescColor;
	public Color finishBuffDescColor;
	private proto_structs.FrontierFortress fortressInfo;
	/// <summary>
	/// Called with the tile id when the coordinate button is clicked, but only if a tile has been
	/// set.
	/// </summary>
	public Action<string> clickCoordHandler;
	
	/// <summary>
	/// Denominator for the occupation progress ratio in SetProgress.
	/// </summary>
	private int totalOccTime = 1200;
	
	private string fortressTile = string.Empty;
	#endregion

	#region unity callback
	/// <summary>
	/// A local variable shadows the field here. The field is assigned only inside the parameter
	/// branch and otherwise keeps its 1200 initializer.
	/// </summary>
	void Start () {
		buffTitle.text = DI18n.T("border_fortress.warfare.reward");
		
		int totalOccTime = 1200;
		lbOcccSucess.text = DI18n.T("border_fortress.warfare.occupied");
		if (GDSKit.parameter.HasInstance ("fortress_occupied_time")) {
			if (GDSKit.parameter.HasInstance ("fortress_occupied_time")) {
				totalOccTime = Convert.ToInt32 (GDSKit.parameter.GetInstance ("fortress_occupied_time").parameter_value) * 60;
			} else {
				totalOccTime = 1200;
			}
			this.totalOccTime = totalOccTime;
		}
		lbTotoalTime.text = TimeFormatter.FormatH2M2S2Trim (totalOccTime);
		SetFortressNeutralStatus ();
	}
	#endregion
	
	#region public methods
	/// <summary>
	/// The texture name is always set, but a null message changes nothing else. A neutral owner
	/// gets the neutral look. An occupied fortress with roundBegin false shows the finished state
	/// (banner, finish color, animation off, success effect), and with roundBegin true shows the
	/// in-progress state (thumb, looping animation). The thumb sprite is indexed from
	/// RankListProxy.CampIcon by the camp's int value.
	/// </summary>
	public void SetData(proto_structs.FrontierFortress fortressInfo){
		this.fortressInfo = fortressInfo;
		buildingTex.spriteName = "fortress_common";
	
		if (null != fortressInfo) {		
			bool roundBegin = fortressInfo.roundBegin;
			proto_structs.CampType camp = fortressInfo.takenBy;
			if (camp == proto_structs.CampType.CAMP_TYPE_NEUTRAL){
				SetFortressNeutralStatus();
			}else{
				notOccspriteObj.SetActive(false);
				sprOccCamp.gameObject.SetActive(true);
				sprOccCamp.spriteName = GetCampSpr(camp);
				if (camp == App.ProxyMgr.PlayerProxy.player.campType) {
					progressFront.color = myCampProgressFrontColor;
				} else {
					progressFront.color = otherCampProgressColor;
				}
				if (!roundBegin){
					occSucessObj.SetActive(true);
					progressThumb.gameObject.SetActive(false);
					
					buffItem.lblBuffDesc.color = finishBuffDescColor;
					
					ShutDownAnim();
					ShowSucessEffect();
				}else{
					occSucessObj.SetActive(false);
					progressThumb.gameObject.SetActive(true);
					
					buffItem.lblBuffDesc.color = normalBuffDescColor;
					
					HideSucessEffect();
					ShowOccAnim();
				}
				progressThumb.spriteName = RankListProxy.CampIcon[(int)fortressInfo.takenBy];
				SetProgress(fortressInfo);
			}
		} 
	}
	
	/// <summary>
	/// During a round with an owner, the bar is 1 minus the elapsed time since ffTakenAt divided by
	/// totalOccTime. For example, 300 of 1200 gives 0.75. The ratio is clamped to 0..1, and the
	/// thumb is hidden when clamping happens. Outside a round the bar is empty for an owned
	/// fortress and full for a neutral one.
	/// </summary>
	private void SetProgress(proto_structs.FrontierFortress fortressInfo) {
		if (null == fortressInfo) {
			return;
		}
		if (fortressInfo.roundBegin) {
			if (fortressInfo.takenBy == proto_structs.CampType.CAMP_TYPE_NEUTRAL) {
				// no camp, no front		
				progressThumb.gameObject.SetActive (false);
				progress.value = 1;
			} else {
				long passed = (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime - (long)fortressInfo.ffTakenAt;
				double ratio = (double)passed / (double)totalOccTime;
				if (ratio > 1) {
					progressThumb.gameObject.SetActive (false);
					ratio = 1.0;
				} else if (ratio <= 0) {
					progressThumb.gameObject.SetActive (false);
					ratio = 0;
				}
				progress.value = 1.0f - (float)ratio;
			}
		} else {
			progressThumb.gameObject.SetActive (false);
			if (fortressInfo.takenBy != proto_structs.CampType.CAMP_TYPE_NEUTRAL) {
				progress.value = 0.0f;
			} else {
				progress.value = 1.0f;
			}
			
		}
	}
	
	/// <summary>
	/// The param is ignored; this redraws progress from the message last passed to SetData.
	/// </summary>
	public void OnHeartBeat(object param){
		SetProgress(fortressInfo);
	}
	
	/// <summary>
	/// Localization keys for the name and buff texts are built from the tile id.
	/// </summary>
	public void InitFortress(string fortressTitle){
		fortressTile = fortressTitle;
		lbFortressName.text = DI18n.T ("border_fortress." + fortressTitle + ".name");
		UIEventListener.Get (coordButton.gameObject).onClick = OnClickCoord;
		SetBuffItem (fortressTile);
	}
	

	/// <summary>
	/// When no rule exists, the method returns early and the buff item is left as it was. Otherwise
	/// buff_value is passed as an argument to the description text.
	/// </summary>
	private void SetBuffItem(string fortressTitle)
	{
		border_fortress_rule buffInfo = border_fortress_rule.GetInstance (fortressTitle);
		if (null == buffInfo) {
			return;
		}
		
		buffItem.gameObject.SetActive (true);
		buffItem.icon.spriteName = buffInfo.buff_icon;

		float value  = BuffDataProxy.GetFortressBuffValue (buffInfo);
		Dictionary<string,object> args = new Dictionary<string, object>();
		args.Add ("buff_value", value);
		buffItem.lblBuffName.text = DI18n.T("border_fortress." + fortressTitle + ".buff.name");
		buffItem.lblBuffDesc.text = DI18n.T ("border_fortress." + fortressTitle + ".buff.desc", args);
	}
	
	private void OnClickCoord(GameObject btn){
		if (null != clickCoordHandler && !string.IsNullOrEmpty(fortressTile)) {
			clickCoordHandler(fortressTile);	
		}
	}
	#endregion
	

	#region private methods
	
	private void SetFortressNeutralStatus(){
		sprOccCamp.gameObject.SetActive(false);
		notOccspriteObj.SetActive(true);
		progress.value = 1;
		progressThumb.gameObject.SetActive(false);
		buffItem.lblBuffDesc.color = normalBuffDescColor;
		
		occSucessObj.SetActive(false);
		
		ShutDownAnim();
		HideSucessEffect();
	}
	
	private string GetCampSpr(proto_structs.CampType camp){
		if (camp == proto_structs.CampType.CAMP_TYPE_NEUTRAL) {
			return string.Empty;
		}
		// For example, a camp with int value 2 gives "login_camp2".
		return "login_camp" + ((int)camp);
		
	}
	
	/// <summary>
	/// Deactivating and reactivating the object resets the Animator, so the occupation animation
	/// restarts on every call.
	/// </summary>
	private void ShowOccAnim(){
		anim.enabled = true;
		
		anim.gameObject.SetActive(false);
		anim.gameObject.SetActive(true);
	}
	
	private void ShutDownAnim(){
		anim.enabled = false;		
	}
	
	/// <summary>
	/// The off-then-on toggle replays the effect even if it is already active.
	/// </summary>
	private void ShowSucessEffect(){		
		effectSucess.SetActive(false);
		
		effectSucess.SetActive(true);
	}
	
	private void HideSucessEffect(){
		effectSucess.SetActive(false);
		
	}
	#endregion
}
