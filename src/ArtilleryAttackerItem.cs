/*
 * Fills the attacker half of an artillery report: name, level, head and camp icons, the alliance
 * line and a clickable coordinate. The alliance banner and the coordinate widget are created on
 * first use and reused, so later SetData calls only update their data. SetData stores the
 * coordinate prefab before anything else because CreateCoord clones it.
 */
using UnityEngine;

/// <summary>
/// desc:砲撃戦報告書／攻撃側unit
/// </summary>
public class ArtilleryAttackerItem : MonoBehaviour
{
	public LoadTexture BuildingIcon;
	public UISprite sprHeadIcon;
	public UILabel lblPlayerName;
	public UILabel lblLevel;
	public UISprite sprBaratheon;
	public GameObject PlayerCoordAnchor;
	public UILabel lblAllianceName;
	public GameObject bannerRoot;
	public AllianceBanner bannerTemplate;
	
	/// <summary>
	/// Replaced on every SetData so that CreateCoord clones the latest prefab.
	/// </summary>
	GameObject battleCoordModel;
	BattleReportCoord _AttackerBattleCoord;
	/// <summary>
	/// Created the first time a player with an alliance is shown, and kept afterwards.
	/// </summary>
	private AllianceBanner bannerItem;
	
	public ArtilleryAttackerItem()
	{
	}

	public void SetData(GameObject battleCoordModel, proto_structs.RpPlayerInfo playerInfo, int attackXPos, int attackYPos)
	{
		// playa Info
		this.battleCoordModel = battleCoordModel;
		BuildingIcon.spriteName = string.Empty;
		lblPlayerName.text = playerInfo.playerName;
		lblLevel.text = playerInfo.playerLevel.ToString();
		sprHeadIcon.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, playerInfo.playerIcon);
		sprBaratheon.spriteName = RankListProxy.CampIcon[(int)playerInfo.camp];
		// With an alliance id, the label shows tag and name under two NGUI color tags and the
		// banner gets the alliance flag. Without one, only the name is shown, in a single color.
		if (!string.IsNullOrEmpty(playerInfo.allianceId))
		{
			if (bannerItem == null)
			{
				GameObject _tmpBanner = GameObject.Instantiate(bannerTemplate.gameObject) as GameObject;
				bannerItem = _tmpBanner.GetComponent<AllianceBanner>();
				bannerRoot.gameObject.AddChildAndReset(bannerItem.gameObject, true, true);
			}
			bannerItem.SetFlagStr(playerInfo.allianceFlag);
			lblAllianceName.text = "[C4B596FF]" + string.Format("[{0}][F0C067FF]{1}", playerInfo.allianceTag, playerInfo.allianceName);
		}
		else
		{
			lblAllianceName.text = "[F0C067FF]" + playerInfo.allianceName;
		}
		// attacker Coord Init data
		var attackerCoord = new Coord(attackXPos, attackYPos);
		// Created once; later calls only update its coordinate.
		if (_AttackerBattleCoord == null)
		{
			_AttackerBattleCoord = CreateCoord();
			PlayerCoordAnchor.AddChildAndReset(_AttackerBattleCoord.gameObject, true, true);
		}
		_AttackerBattleCoord.SetData(attackerCoord);
		_AttackerBattleCoord.SetFontSize(false);
	}
	
	private BattleReportCoord CreateCoord()
	{
		var goBattleReportCoord = GameObject.Instantiate(battleCoordModel) as GameObject;
		goBattleReportCoord.SetActive(true);
		var battleReportCoord = goBattleReportCoord.GetComponent<BattleReportCoord>();
		// Unlike the report view's coordinate, this one toggles the console menu only when it is
		// not folded, and it closes all dialogs rather than just the report.
		battleReportCoord.onClickHandler = delegate (Coord c) 
		{
			if (!App.GUIMgr.MainChrome.consoleMenu.Folded) {
				App.GUIMgr.MainChrome.consoleMenu.OnExpandClick();
			}
			App.GUIMgr.CloseAllDialogs();
			App.GUIMgr.MainChrome.ResumeFromHide();
			App.ProxyMgr.MapProxy.MoveTo(c, null);
		};
		return battleReportCoord;
	}
}
