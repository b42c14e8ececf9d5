/*
 * Fetches boss team quantities by tile and rebroadcasts the reply as an event. GetBossMarchTeam
 * then combines that reply with the boss configuration to build a march team for display.
 */
using EventKit;
using proto_structs;

public class PveBossProxy : Proxy
{
	public override void DoInit ()
	{
		AddListenr ();
	}

	public override void DoDestroy ()
	{
		RmListenr ();
	}

	public void AddListenr ()
	{
		App.SocketMgr.AddListener (common.ResponseId.PVE_BOSS_TEAM_LIST, OnRecvPveBossTeam);
	}

	public void RmListenr ()
	{
		App.SocketMgr.RmListener (common.ResponseId.PVE_BOSS_TEAM_LIST, OnRecvPveBossTeam);
	}

	public void RequestPveBossTeam (int x, int y)
	{
		RqTile rqTile = RequestVO.Create <RqTile> ();
		rqTile.x = (uint)x;
		rqTile.y = (uint)y;
		// The reply arrives through OnRecvPveBossTeam, registered in AddListenr.
		App.SocketMgr.SendProto (common.RequestId.H_GET_PVE_BOSS_TEAM_LIST, rqTile.rqData.seqNum, rqTile, true, null, null);
	}

	public void OnRecvPveBossTeam (object param)
	{
		RpPveBossTeam data = param as RpPveBossTeam;
		App.EventMgr.Post (EventId.PveBossTeamReceived, data);
	}

	/// <summary>
	/// 通过数据组 和 数值组 创建出部队
	/// </summary>
	public MarchTeam GetBossMarchTeam (int bossId, RpPveBossTeam quantityInfo)
	{
		// An unknown boss id yields null.
		if (!GDSKit.world_boss_configuration.HasInstance (bossId))
		{
			return null;
		}
		GDSKit.world_boss_configuration bossInfo = GDSKit.world_boss_configuration.GetInstance (bossId);
		MarchTeam march = new MarchTeam ();
		for (int i = 0; i < bossInfo.squad.Length; i++)
		{
			GDSKit.world_boss_configuration.composed_squad squad = bossInfo.squad [i];
			// Quantities are indexed by each squad's position, not by the squad index.
			uint unitQty = quantityInfo.unitQty [bossInfo.positions [i]];
			if (unitQty == 0)
			{
				continue;
			}
			General general = new General ();
			general.name = squad.general_name;
			general.level = squad.general_level;
			general.unitType = squad.pvetroop_name;
			general.unitQty = unitQty;
			general.teamPosition = bossInfo.positions [i];
			march.generalList.Add (general);
		}

		// 计算战力
		march.power = App.ProxyMgr.MarchTeamProxy.GetPowerByMarchTeam (march, true, false);
		
		for (int i = 0; i < march.generalList.Count; i ++)
		{// 对应图片的编号
			General general = march.generalList[i];
			string unitType = general.unitType;
			// Drops the first four characters and the last one, and parses the last character as
			// the level. For example, "abcdXYZ3" becomes unitType "XYZ" and unitLevel 3. Names
			// shorter than five characters throw, as does a last character that is not a digit.
			general.unitType = unitType.Substring(4, unitType.Length - 5);
			general.unitLevel = int.Parse (unitType.Substring (unitType.Length - 1, 1));
		}
		return march;
	}

	public string GetBossIcon (string bossName)
	{
		return "gnr_icon_"+bossName;
	}
}
