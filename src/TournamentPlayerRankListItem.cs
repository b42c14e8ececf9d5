/*
 * Renders one leaderboard row from a TournamentPlayerRankInfo: a medal sprite or a number for the
 * rank, a camp icon, an optional alliance tag and banner, and the score. When isSpecial is true
 * the labels get a separate highlight color. Init and Clear set and drop the click callback that
 * OnSelfClick forwards the row's record to.
 */
using System;
using proto_structs;
using UnityEngine;

public class TournamentPlayerRankListItem : MonoBehaviour {
	public Action<TournamentPlayerRankInfo> hdlSelfClick;

	public UISprite sprRank;
	public UISprite sprRankBg;
	public UILabel lblRank;
	public UILabel lblPlayerName;
	public UISprite sprCamp;
	public Transform trBannerRoot;
	public UILabel lblAllianceName;
	public UILabel lblScore;
	public AllianceBanner pfbBanner;

	private AllianceBanner banner;

	private TournamentPlayerRankInfo vo;

	public void SetData(TournamentPlayerRankInfo vo, bool isSpecial){
		this.vo = vo;
		// A score of 0 or less counts as unranked. Rank 2 with score 150 shows the second-place
		// icon, while rank 2 with score 0 shows the text N/A.
		bool hasScore = vo.score > 0;
		// The banner is instantiated once per row and reused on later SetData calls, including
		// after the row is pooled.
		if(null == this.banner){
			this.banner = Instantiate(this.pfbBanner);
			Utils.AddChildAndReset(this.trBannerRoot.gameObject, this.banner.gameObject);
		}
		if(hasScore && vo.rank <= 3){
			Utils.SetActive(this.sprRank.gameObject, true);
			Utils.SetActive(this.sprRankBg.gameObject, true);
			Utils.SetActive(this.lblRank.gameObject, false);
			switch(vo.rank){
				case 1:
					this.sprRank.spriteName = "icon_1st";
					break;
				case 2:
					this.sprRank.spriteName = "icon_2nd";
					break;
				case 3:
					this.sprRank.spriteName = "icon_3rd";
					break;
			}
		} else{
			Utils.SetActive(this.sprRank.gameObject, false);
			Utils.SetActive(this.sprRankBg.gameObject, false);
			Utils.SetActive(this.lblRank.gameObject, true);
			this.lblRank.text = hasScore ? vo.rank.ToString(): "N/A";
		}

		this.lblPlayerName.text = vo.name;
		// campType is cast to int and used as an index into CampIcon.
		this.sprCamp.spriteName = RankListProxy.CampIcon[(int)vo.campType];
		if(string.IsNullOrEmpty(vo.allianceName)){
			this.lblAllianceName.text = "N/A";
			Utils.SetActive(this.banner.gameObject, false);
		} else{
			// The tag is wrapped in square brackets ahead of the name, and the banner is shown and
			// given the flag string.
			this.lblAllianceName.text = ("[" + vo.allianceTag + "]" + vo.allianceName);
			Utils.SetActive(this.banner.gameObject, true);
			this.banner.SetFlagStr(vo.allianceFlag);
		}

		this.lblScore.text = vo.score.ToString();
		if(isSpecial){
			this.lblRank.color = new Color(250f/255, 187f/255, 47f/255, 1f);
			this.lblPlayerName.color = new Color(250f/255, 187f/255, 47f/255, 1f);
			this.lblAllianceName.color = new Color(250f/255, 187f/255, 47f/255, 1f);
			this.lblScore.color = new Color(250f/255, 187f/255, 47f/255, 1f);
		} else{
			this.lblRank.color = new Color(255f/255, 248f/255, 202f/255, 1f);
			this.lblPlayerName.color = new Color(255f/255, 248f/255, 202f/255, 1f);
			this.lblAllianceName.color = new Color(196f/255, 181f/255, 150f/255, 1f);
			this.lblScore.color = new Color(196f/255, 181f/255, 150f/255, 1f);
		}
	}

	public void OnSelfClick(){
		if(null != this.hdlSelfClick){
			this.hdlSelfClick(this.vo);
		}
	}

	public void Init(Action<TournamentPlayerRankInfo> callback){
		this.hdlSelfClick = callback;
	}

	public void Clear() {
		this.vo = null;
		this.hdlSelfClick = null;
	}
}
