/*
 * Fills one side panel of a mass view from an RpPlayerInfo: name, alliance text, banner, city
 * coordinate, head portrait, camp icon and level. Init must run before clicks on the coordinate do
 * anything. A click closes the mass list dialog and pans the map there, and Dispose unhooks the
 * handler.
 */
using System;
using UnityEngine;
using proto_structs;

public class MassSideItem: MonoBehaviour 
{
	public UILabel labelSide;
	public UILabel labelName;
	public UILabel labelAlliance;
	public GameObject bannerRoot;
	public BattleReportCoord coordItem;
	public UISprite spritePortrait;
	public UISprite spriteRealm;
	public UILabel labelLevel;
	private AllianceBanner allianceBanner;
	private RpPlayerInfo playerInfo;

	public void Init()
	{
		coordItem.onClickHandler=OnCoordClick;
	}
	public void SetData(RpPlayerInfo playerInfo)
	{
		this.playerInfo = playerInfo;
		bool isSameAlliance = App.ProxyMgr.AllianceProxy.IsSameAlliance (playerInfo.allianceId);
		labelName.text=playerInfo.playerName;
		labelAlliance.text=GetAllianceStr(playerInfo);
		// The banner prefab is loaded asynchronously and cached, and later calls only update the
		// flag. The load callback uses the playerInfo of the call that started it.
		if(allianceBanner == null)
		{
			App.ResMgr.LoadAsync<GameObject> (this, "AllianceBanner", (obj) => {
				GameObject banner =UnityEngine.Object.Instantiate(obj) as GameObject ;
				allianceBanner = banner.GetComponent <AllianceBanner>();
				Utils.AddChildAndReset(bannerRoot, allianceBanner.gameObject);
				allianceBanner.SetFlagStr(playerInfo.allianceFlag);
			});
		}
		else
		{
			allianceBanner.SetFlagStr(playerInfo.allianceFlag);
		}
		coordItem.SetData(new Coord((int)playerInfo.cityX,(int) playerInfo.cityY));
		spritePortrait.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName (PlayerIconType.Head, playerInfo.playerIcon);
		spriteRealm.spriteName = PlayerInfoProxy.GetCampSmallIcon (playerInfo.camp);
		labelLevel.text = playerInfo.playerLevel.ToString();
	}
	public void SetCoord(int x,int y)
	{
		coordItem.SetData(new Coord(x,y));
	}
	public void Dispose()
	{
		coordItem.onClickHandler=null;
	}

	private string GetAllianceStr(RpPlayerInfo playerInfo)
	{
		// With tag AB and name Wolves this gives "[AB]Wolves"; an empty name gives an empty string
		// even when a tag is set.
		if(!string.IsNullOrEmpty(playerInfo.allianceName)) {
			return "[" + playerInfo.allianceTag + "]" + playerInfo.allianceName;
		}
		return string.Empty;
	}
	private void OnCoordClick(Coord coord)
	{
		App.GUIMgr.CloseDialog(GUIDialogId.MassList, null, GUIMgr.GUIDialogWaitOption.IfFailIgnore);
		App.ProxyMgr.MapProxy.MoveTo(coord);
	}
}
