/*
 * Shows an artillery attack report taken from a mail. SetData stores the mail, works out which
 * side's feats to show, fills the header and then reloads the defender list. Init must run first:
 * it localizes the fixed labels and installs the ListView callbacks, and those callbacks read the
 * stored _mailVO each time the list reloads. Defender rows are cloned from a template and pooled,
 * so a returned row is deactivated and queued for reuse. The coordinate widgets are clones of the
 * model passed to SetCoordModel, so that call must come before the first SetData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// desc:砲撃戦報告書view
/// </summary>
public class ArtilleryAttackReportView : GUIView
{
	public UILabel lblHeaderSubject;
	public UILabel lblHeaderBattleTime;
	public UILabel lblFixBattleAt;
	public UILabel lblBattleAt;
	public GameObject headerBattleCoordAnchor;
	public UILabel lblHijackTitle;
	public GameObject HijackInfo;
	public UILabel lblNoTeam;
	public GameObject rewardItemTemplete;
	public GameObject rewardItemAnchor;
	
	public ArtilleryAttackerItem AttackItem;
	public ArtilleryDefenderItem DefenderItem;

	public ListView DefendersList;
	public GameObject defenderItemTemplete;
	public GameObject btnShare;

	/// <summary>
	/// Prefab that CreateCoord clones and that is also handed to the attacker and defender items.
	/// It must be set before SetData.
	/// </summary>
	private GameObject battleCoordModel;
	/// <summary>
	/// Created on the first RefreshHeader and reused afterwards, so the header anchor only ever
	/// holds one coordinate widget.
	/// </summary>
	private BattleReportCoord _headerBattleCoord;
	/// <summary>
	/// Fixed height that getItemHeightHandler returns for every defender row.
	/// </summary>
	public float listItemHieght = 610f;
	/// <summary>
	/// Rows handed back by the list wait here, inactive, until getItemHandler takes them again
	/// before it instantiates anything new.
	/// </summary>
	private Queue<GameObject> mDefenderPool = new Queue<GameObject>();
	/// <summary>
	/// When true, the header shows attackerGetFeats; when false, it shows defenderGetFeats.
	/// </summary>
	private bool showAttackerGetFeats;
	public Action<proto_structs.ChatShareInfo> hdlBtnShareClicked = null;
	private MailVo _mailVO;
	public ArtilleryAttackReportView()
	{
	}

	public void SetCoordModel(GameObject model)
	{
		battleCoordModel = model;
	}

	private void ReplaceKey()
	{
        lblFixBattleAt.text = DI18n.T ("report.battle_at") + ":";
        lblHijackTitle.text = DI18n.T ("report.spoils") + ":";
	}

	public void Init()
	{
		ReplaceKey();
		InitDefenderGridView();
	}
	
	public void SetData(MailVo mailVO, bool isSharedReport)
	{
		_mailVO = mailVO;
		Utils.SetActive(btnShare, !isSharedReport);
		// For a shared report the attacker is compared with the sharing player, otherwise with the
		// local player. Either way the glory shown belongs to the side the report is about.
		showAttackerGetFeats = isSharedReport ? mailVO.ReportContent.artilleryAttackContent.fromPlayer.playerId == App.ProxyMgr.BattleShareProxy.battleShareInfo.sharePlayerId : mailVO.ReportContent.artilleryAttackContent.fromPlayer.playerId == App.ProxyMgr.PlayerProxy.playerId;
		RefreshHeader(mailVO.ReportContent.artilleryAttackContent);
		RefreshDefenderList(_mailVO.ReportContent.artilleryAttackContent);
	}

	//  戦闘ヘッダ
	public void RefreshHeader(proto_structs.ArtilleryAttackContent _artilleryAttackContent)
	{
		lblHeaderSubject.text = _mailVO.subjectTrans.Text;
		lblHeaderBattleTime.text = TimeFormatter.TimeStampToUTC(_mailVO.createdAt);
		// typ selects the text for the battle location. A type that matches none of the three
		// branches leaves the label's previous text in place.
		if (_artilleryAttackContent.typ == (uint)proto_structs.ArtilleryTargetType.ARTILLERY_A_CITY)
		{
			lblBattleAt.text = _artilleryAttackContent.artilleryACityCnt.defPlayer.playerName + DI18n.T ("common.player_castle");
		}
		else if (_artilleryAttackContent.typ == (uint)proto_structs.ArtilleryTargetType.ARTILLERY_A_A_TERRITORY)
		{
			lblBattleAt.text = "[" + _artilleryAttackContent.aaAllianceTerritoryCnt.allianceTag + "]" + _artilleryAttackContent.aaAllianceTerritoryCnt.tagetName;
		}
		else if (_artilleryAttackContent.typ == (uint)proto_structs.ArtilleryTargetType.ARTILLERY_CAPITAL)
		{
			if ((int)_artilleryAttackContent.capitalBuildingCnt.buildingId.typ == (int)proto_structs.CapitalBuildingType.MAIN)
			{
				lblBattleAt.text = DI18n.T ("capital_war.capital.name");
			}
			else
			{
				// Fortresses use a key built from the building id, so id 3 gives
				// "capital_war.fortress_3.name".
				lblBattleAt.text = DI18n.T ("capital_war.fortress_" + _artilleryAttackContent.capitalBuildingCnt.buildingId.id.ToString() + ".name");
			}
		}

		// The header coordinate is built from the defender position, despite the variable name.
		var attackerCoord = new Coord((int)_artilleryAttackContent.defenderX, (int)_artilleryAttackContent.defenderY);

		if (_headerBattleCoord == null)
		{
			_headerBattleCoord = CreateCoord();
			headerBattleCoordAnchor.AddChildAndReset(_headerBattleCoord.gameObject, true, true);
		}
		_headerBattleCoord.SetData(attackerCoord);
		_headerBattleCoord.SetFontSize(false);
		
		HijackInfo.SetActive(true);
		var gloryCount = (int)(showAttackerGetFeats ? _artilleryAttackContent.attackerGetFeats : _artilleryAttackContent.defenderGetFeats);
		
		var dropItem = DropItemVO.CreatDropItemVO(proto_structs.ItemType.ITEM_GLORY, string.Empty, gloryCount, DropItemVO.DropStyle.CountBelowIcon, true);
		// The glory reward is shown on the template object itself; the template is not cloned.
		rewardItemTemplete.GetComponent<DropItem>().SetData(dropItem);

		// attacker side
		AttackItem.SetData(battleCoordModel,
		                   _artilleryAttackContent.fromPlayer,
		                   (int)_artilleryAttackContent.attackerX,
		                   (int)_artilleryAttackContent.attackerY);
		// defenderside
		DefenderItem.SetData(battleCoordModel, _artilleryAttackContent);
	}

	public void RefreshDefenderList(proto_structs.ArtilleryAttackContent _artilleryAttackContent)
	{
		// The no-team label only appears for non-city targets that have no defending teams. A city
		// target can still show the extra defender row added by the count handler.
		if (_artilleryAttackContent.typ != (uint)proto_structs.ArtilleryTargetType.ARTILLERY_A_CITY && _artilleryAttackContent.defTeams.Count == 0)
		{
			lblNoTeam.gameObject.SetActive(true);
		}
		else
		{
			lblNoTeam.gameObject.SetActive(false);
		}
		// ReloadData calls back into the handlers installed by InitDefenderGridView, and those
		// read the _mailVO that SetData has just stored.
		DefendersList.ReloadData();
		DefendersList.ResetPosition();
	}

	private void InitDefenderGridView()
	{
		this.DefendersList.getItemCountHandler = () =>
		{
			// Before SetData, or when the report has no artillery content, the list stays empty.
			if (_mailVO == null || _mailVO.ReportContent.artilleryAttackContent == null) {
				return 0;
			}
			if (_mailVO.ReportContent.artilleryAttackContent.typ == (uint)proto_structs.ArtilleryTargetType.ARTILLERY_A_CITY) {
				// A city target gets one extra row when there are no teams or when the first
				// team's player is not the city's defender. For example, two teams led by other
				// players give 3 rows.
				if (_mailVO.ReportContent.artilleryAttackContent.defTeams.Count == 0 || _mailVO.ReportContent.artilleryAttackContent.defTeams[0].player.playerId != _mailVO.ReportContent.artilleryAttackContent.artilleryACityCnt.defPlayer.playerId) {
					return 1 + _mailVO.ReportContent.artilleryAttackContent.defTeams.Count;
				}
			}

			return _mailVO.ReportContent.artilleryAttackContent.defTeams.Count;
		};
		this.DefendersList.getItemHeightHandler = (index) =>
		{
			return listItemHieght;
		};
		this.DefendersList.getItemHandler = (index) =>
		{
			GameObject item;
			if (mDefenderPool.Count > 0)
			{
				item = mDefenderPool.Dequeue();
			}
			else
			{
				item = GameObject.Instantiate(defenderItemTemplete) as GameObject;
			}
			return item;
		};
		this.DefendersList.updateItemDataHandler = (item, index) =>
		{
			item.SetActive(true);
			// The index is passed through unchanged. With the extra city row, two teams give
			// indexes 0 to 2.
			item.GetComponent<DefenderListItem>().SetData(_mailVO.ReportContent.artilleryAttackContent.typ, _mailVO.ReportContent.artilleryAttackContent, index);
		};
		this.DefendersList.returnItemHandler = (item, index) =>
		{
			item.SetActive(false);
			// Rows are recycled through mDefenderPool rather than destroyed.
			mDefenderPool.Enqueue(item);
		};
		this.DefendersList.afterAddItemHandler = (item, index) =>
		{
		};
	}
	
	/// <summary>
	/// Clones the coordinate model. Clicking the clone closes the report dialog without running its
	/// close callback, brings the main chrome back and moves the map to the clicked coordinate.
	/// </summary>
	private BattleReportCoord CreateCoord()
	{
		var goBattleReportCoord = GameObject.Instantiate(battleCoordModel) as GameObject;
		goBattleReportCoord.SetActive(true);
		var battleReportCoord = goBattleReportCoord.GetComponent<BattleReportCoord>();
		battleReportCoord.onClickHandler = delegate (Coord c) 
		{
			App.GUIMgr.MainChrome.consoleMenu.OnExpandClick();
			App.GUIMgr.CloseDialog(new GUIMgr.GUIDialogCloseRequest(){ dialogId=GUIDialogId.Report, ignoreCloseCallback=true} );
			App.GUIMgr.MainChrome.ResumeFromHide();
			App.ProxyMgr.MapProxy.MoveTo(c, null);
		};
		return battleReportCoord;
	}

	/// <summary>
	/// シェアボタン
	/// </summary>
	public void OnBtnShareClicked()
	{
		if(null != hdlBtnShareClicked)
		{
			// The payload is only built when a handler is registered. It carries the mail id and
			// the translated subject.
			proto_structs.ChatShareInfo chatShareInfo = new proto_structs.ChatShareInfo();
			chatShareInfo.shareId = _mailVO.id;
			chatShareInfo.shareDesc = _mailVO.subjectTrans.Text;
			chatShareInfo.reportInfo = new proto_structs.ReportInfo();
			chatShareInfo.reportInfo.battleType = proto_structs.BattleType.BATTLE_TYPE_CITY;
			this.hdlBtnShareClicked( chatShareInfo );
		}
	}
}
