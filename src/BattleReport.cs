/*
 * Turns server battle report content into per-round display data seen from the local player's
 * side. BattleReport walks each Battle and works out the defender's power, name, level and icon by
 * battle type. It then builds two BattleReportSideInfo objects per round, and each one derives
 * lost unit counts and sorts its groups by damage dealt. Side, win, feats and hijack info are all
 * judged against App.ProxyMgr.PlayerProxy.playerId, and a non-empty mass member list takes
 * precedence over the single attacker id. The constructor assigns the mass lists before calling
 * CalcFeats, which reads them.
 */
using System;
using System.Collections.Generic;
using proto_structs;
using BattleV3;

public class BattleReportSideInfo
{
	public BattleType type;
	public string playerId;
	public string playerName;
	public uint playerCamp;
	public string playerIcon;
	public int teamPower;
	public uint playerLvl;
	public string allianceId;
	public string allianceFlag;
	public string allianceTag;
	public Coord coord;
	public bool isPVE;
	public string pveName;
	public uint pveLeve;
	public proto_structs.ResourceType resourceType;
	public uint resourceLevel;
	public bool isResource;
	public List<UnitGroupInfo> orgInfos;
	public List<UnitGroupInfo> hurtInfos;
	public Dictionary<int, UnitStatics> detailInfoDic;

	public bool isAllianceBuilding;
	public bool isCityWarBattle;
	public bool isCityWarPVP;
	public int troopId;
	public string buildingType;
	public string allianceBossId = string.Empty;
	public bool isAllianceBoss;
	public float pveBossAttackPowerPer;

	/// <summary>
	/// Copies the identity fields, then for each troop group builds a lost-count entry and maps the
	/// group's pos to its statics. Resource, boss and city war flags keep their defaults and are
	/// set afterwards by BattleReport.
	/// </summary>
	public BattleReportSideInfo(BattleType type, string id, string name, uint camp, string playerIco, uint level, int power, Coord cityCoord, string plAllianceId, string plAllianceFlag, string plAllianceTag, bool isPvePoint, string peName, uint peLevel, TroopInfo troopInfo, List<SimpleUnit> remains, List<UnitStatics> staticInfo)
	{
		this.type = type;
		this.playerId = id; 
		this.playerName = name;
		this.playerCamp = camp;
		this.allianceId = plAllianceId;
		this.allianceFlag = plAllianceFlag;
		this.allianceTag = plAllianceTag;
		this.isPVE = isPvePoint;
		this.pveName = peName;
		this.pveLeve = peLevel;
		this.playerIcon = playerIco;
		this.playerLvl = level;
		this.teamPower = power;
		this.coord = cityCoord;

		orgInfos = new List<UnitGroupInfo>();
		// orgInfos holds the original group objects themselves; hurtInfos gets fresh copies so the
		// subtraction below leaves the originals intact.
		orgInfos.AddRange(troopInfo.groups);

        hurtInfos = new List<UnitGroupInfo>();
		detailInfoDic = new Dictionary<int, UnitStatics>();
		foreach (var orgInfo in troopInfo.groups)
		{
			UnitGroupInfo groupInfo = new UnitGroupInfo();
			groupInfo.pos = orgInfo.pos;
			groupInfo.unit_level = orgInfo.unit_level;
			groupInfo.unit_name = orgInfo.unit_name;
			groupInfo.unit_qty = orgInfo.unit_qty;
			
			// The lost quantity is the original quantity minus the survivors at the same pos.
			// Example: 100 units at pos 2 with 30 remaining gives 70. A group with no remains
			// entry counts as wholly lost.
			SimpleUnit su = remains.Find(delegate(SimpleUnit obj) { return obj.pos == orgInfo.pos; });
			if (su != null)
			{
				groupInfo.unit_qty -= su.quantity;
			}

			// Find returns null when no statics share this pos; that null is stored and both sorts
			// treat it as zero damage. Add throws if two groups share a pos.
			UnitStatics us = staticInfo.Find(delegate(UnitStatics obj) { return obj.pos == orgInfo.pos; });
			detailInfoDic.Add(orgInfo.pos, us);
			
			hurtInfos.Add(groupInfo);
		}

		// Sorts by damage descending, so the group that dealt the most damage comes first.
		// List.Sort is unstable, so groups with equal damage have no fixed order.
		orgInfos.Sort((x, y) =>
		              {
						  UnitStatics xUS = detailInfoDic[x.pos];
						  UnitStatics yUS = detailInfoDic[y.pos];

						  long xDamage = xUS != null ? xUS.damage : 0;
						  long yDamage = yUS != null ? yUS.damage : 0;

						  if (xDamage > yDamage)
						  {
							  return -1;
						  }
						  else if (xDamage < yDamage)
						  {
							  return 1;
						  }

						  return 0;
		              });

		hurtInfos.Sort((x, y) =>
		               {
						   UnitStatics xUS = detailInfoDic[x.pos];
						   UnitStatics yUS = detailInfoDic[y.pos];
						   
						   long xDamage = xUS != null ? xUS.damage : 0;
						   long yDamage = yUS != null ? yUS.damage : 0;
						   
						   if (xDamage > yDamage)
						   {
							   return -1;
						   }
						   else if (xDamage < yDamage)
						   {
							   return 1;
						   }

						   return 0;
		               });
	}

	/// <summary>
	/// Called only for wild battles, marking the defender side as a resource tile of the given type
	/// and level.
	/// </summary>
	public void SetResource(proto_structs.ResourceType _resourceType, uint _resourceLevel)
	{
		isResource = true;
		resourceType = _resourceType;
		resourceLevel = _resourceLevel;
	}

}

/// <summary>
/// One round's pair of sides, seen from the local player: whether they were on the attacking side
/// and whether their side won.
/// </summary>
public class BattleReportRoundInfo
{
	public BattleReportSideInfo attacker;
	public BattleReportSideInfo defender;

	public bool isAttacker;
	public bool isWin;

	public BattleType battleType;

	/// <summary>
	/// maxDefense, curDefense and cutDefense are -1 except in the last round of a city or city mass
	/// battle.
	/// </summary>
	public int maxDefense;
	public int curDefense;
	public int cutDefense;
}

public class BattleReport
{
	public List<BattleReportRoundInfo> roundList;
	public HijackInfo hijackInfo;
	public uint myFeats;
	public ulong battleTime;
	public bool isHijacked;
	public bool isPlaceFlagFailed;
	public PlacedFlagStatus placedFlagStatus;
	public List<MassMarchMember> attackMassList;
	public List<MassMarchMember> defendMassList;

	/// <summary>
	/// Builds one BattleReportRoundInfo per battle in order, then adjusts the defender side per
	/// battle type.
	/// </summary>
	public BattleReport(ReportContent content)
	{
		isHijacked = false;

		// A null battle list counts as zero rounds, which leaves hijackInfo null, battleTime 0 and
		// roundList empty.
		int count = content.battleReportContent.battleList == null ? 0 : content.battleReportContent.battleList.Count;
		hijackInfo = count > 0 ? this.GetHijackInfo(content) : null;

		attackMassList = content.battleReportContent.massMemberList;
		defendMassList = content.battleReportContent.defMassMemberList;

		// Must run after the mass lists above are assigned, because CalcFeats and IsAttacker read
		// them.
		CalcFeats(content);

		// The report time is the start time of the last battle in the list.
		battleTime = count > 0 ? content.battleReportContent.battleList[content.battleReportContent.battleList.Count - 1].startedAt : 0;
		isPlaceFlagFailed = content.battleReportContent.isPlacedFlagFailed;
		placedFlagStatus = content.battleReportContent.placedFlagStatus;

		// Appearing in the absentee list marks the report hijacked. So does being the defender in
		// any round that is not a challenge mission, checked inside the loop.
		List<string> absenteeList = content.battleReportContent.absenteeList;
		for (int x = 0; x < absenteeList.Count; x++)
		{
			if (absenteeList[x] == App.ProxyMgr.PlayerProxy.playerId)
			{
				isHijacked = true;
			}
		}
		roundList = new List<BattleReportRoundInfo>();
		for (int i = 0; i < count; i++)
		{
			Battle battle = content.battleReportContent.battleList[i];

			if (battle.defender.player_id == App.ProxyMgr.PlayerProxy.playerId)
			{
				if (battle.type != BattleType.BATTLE_TYPE_CHALLENGE_MISSION)
				{
					isHijacked = true;
				}
			}

			// A winner faction id of 0 is read as the attacker's side winning.
			bool isAttackerWin = battle.result.winner_faction_id == 0;
			int defenderPower = 0;
			uint defenderX = 0;
			uint defenderY = 0;
			string defenderName = battle.attacker_name + DI18n.T("common.player_castle");
			string pveName = string.Empty;
			uint pveLevel = 0;
			bool showPower = false;
			string bossIcon = string.Empty;

			string bossAllianceId = string.Empty;

			float bossAttackPowerPer = 0.0f;

			// For a private raid, the defender's power is recomputed from its groups through a
			// temporary MarchTeam instead of read from battle.defender.power, and the name and
			// level come from the map point at the battle coordinates.
			if (battle.type == BattleType.BATTLE_TYPE_PRIVATE_RAID)
			{
				Coord coord = new Coord((int)battle.x, (int)battle.y);
				pveName = App.ProxyMgr.MapProxy.GetPVEPointName(coord);
				pveLevel = App.ProxyMgr.MapProxy.GetPVEPointLevel(coord);
				var troop = new MarchTeam();
				for (int j = 0; j < battle.defender.groups.Count; ++j)
				{
					UnitGroupInfo ugi = battle.defender.groups[j];
					General member = new General();
					member.name = ugi.hero_name;
					member.level = ugi.hero_level;
					member.unitType = ugi.unit_name;
					member.unitLevel = ugi.unit_level;
					member.unitQty = (ulong)ugi.unit_qty;
					member.teamPosition = ugi.pos;
					troop.generalList.Add(member);
				}
				defenderPower = (int) App.ProxyMgr.MarchTeamProxy.GetPowerByMarchTeam(troop);
				showPower = true;
			}
			else if (battle.type == BattleType.BATTLE_TYPE_BOSS_SUMMON)
			{
				
				defenderPower = (int)battle.defender.power;
				showPower = true;
				
				// For boss battles defender_name carries a numeric config id, and Convert.ToInt32
				// throws on non-numeric text. An id with no alliance boss config leaves the icon,
				// name and level empty or zero.
				string strID = battle.defender_name;
				int id = Convert.ToInt32(strID);
				if (GDSKit.alliance_boss_configuration.HasInstance(id))
				{
					GDSKit.alliance_boss_configuration instance = GDSKit.alliance_boss_configuration.GetInstance(id);
					AllianceBossProxy.GetMonsterIconAndName(instance, out bossIcon, out pveName);

                    bossAllianceId = battle.defender.player_id; 

					pveLevel = (uint)App.ProxyMgr.AllianceBossProxy.GetMonsterLevel(instance);
				}
			}
			else if (battle.type == BattleType.BATTLE_TYPE_PVE_BOSS)
			{

				defenderPower = (int)battle.defender.power;
				showPower = true;
				
				string strID = battle.defender_name;
				int id = Convert.ToInt32(strID);
				// Unlike the summon case, this lookup is not guarded by HasInstance before config
				// is used.
				GDSKit.world_boss_configuration config = GDSKit.world_boss_configuration.GetInstance(id);
				pveName = DI18n.T("pvetile." + config.world_boss_name + ".name");
				pveLevel = (uint)config.world_boss_level;
				bossIcon = App.ProxyMgr.PveBossProxy.GetBossIcon(config.model_name);

				// attackerGalors is filled with the defender's starting groups and defenderGalors
				// with their survivors (0 where a pos has no remains). The power of the first
				// therefore becomes defenderPower and the power of the second becomes
				// remainPowerValue.
				var attackerGalors = new MarchTeam();
				var defenderGalors = new MarchTeam();

				for (int j = 0; j < battle.defender.groups.Count; ++j)
				{
					UnitGroupInfo ugi = battle.defender.groups[j];
					General member = new General();
					member.name = ugi.hero_name;
					member.level = ugi.hero_level;
					member.unitType = ugi.unit_name;
					member.unitLevel = ugi.unit_level;
					member.unitQty = (ulong)ugi.unit_qty;
					member.teamPosition = ugi.pos;							
					attackerGalors.generalList.Add(member);


					SimpleUnit su = battle.result.defender_remains.Find(delegate (SimpleUnit obj) { 
						return obj.pos == ugi.pos; }
					);

					General memberDef = new General();
					memberDef.name = ugi.hero_name;
					memberDef.level = ugi.hero_level;
					memberDef.unitType = ugi.unit_name;
					memberDef.unitLevel = ugi.unit_level;					
					memberDef.unitQty = su != null ? (ulong) su.quantity : 0UL;
					memberDef.teamPosition = ugi.pos;
					defenderGalors.generalList.Add(memberDef);
				}


				defenderPower = (int)App.ProxyMgr.MarchTeamProxy.GetPowerByMarchTeam(attackerGalors);
				int remainPowerValue = (int)App.ProxyMgr.MarchTeamProxy.GetPowerByMarchTeam(defenderGalors);
					                                                               
				var galors = App.ProxyMgr.MarchTeamProxy.GetBossPVETeam(id);
				// The share of the boss team's total power destroyed in this battle. Example:
				// starting 10000, remaining 4000 and boss team power 20000 give (10000 - 4000) /
				// 20000 = 0.3.
				bossAttackPowerPer = (float) (defenderPower - remainPowerValue)/(float)galors.power;
			}
			else if (battle.type == BattleType.BATTLE_TYPE_CHALLENGE_MISSION)
			{
				defenderPower = (int)battle.defender.power;
				showPower = true;  
				// Both names are rewritten in place on the Battle object, so the side infos built
				// below see the localized text.
				if (BattleUtil.IsChallengeZombie(battle.attacker_name))
                {
                    Dictionary<string, object> args = new Dictionary<string, object>();
                    args.Add("game_level", battle.attacker_name);
                    battle.attacker_name = DI18n.T("game_level.battle_zombie.name", args);
				}

				if (BattleUtil.IsNPCTeam(battle.defender_name))
                {
                    battle.defender_name = DI18n.T("report."+GDSKit.parameter.GetInstance("reinforcements_name").parameter_value);
				}
			}
			else
			{
				defenderPower = (int) battle.defender.power;
			}

			// With several rounds, or for any private raid, each round uses its own battle
			// coordinates; a single round of another type uses the report-level defender
			// coordinates.
			if (content.battleReportContent.battleList.Count > 1 || battle.type == BattleType.BATTLE_TYPE_PRIVATE_RAID)
			{
				defenderX = battle.x;
				defenderY = battle.y;
			}
			else
			{
				defenderX = content.battleReportContent.defender_x;
				defenderY = content.battleReportContent.defender_y;
			}		

			// showPower is true only for private raid, boss summon, PVE boss and challenge
			// mission. A challenge marks the attacker side as PVE, and the other three mark the
			// defender side as a PVE point.
			bool isPVE = showPower && (battle.type == BattleType.BATTLE_TYPE_CHALLENGE_MISSION);
			bool isPvePoint = showPower && !(battle.type == BattleType.BATTLE_TYPE_CHALLENGE_MISSION);

			var roundInfo = new BattleReportRoundInfo
			{
			    battleType = battle.type,
				attacker = new BattleReportSideInfo(
					battle.type,
					battle.attacker.player_id, 
					battle.attacker_name, 
					battle.attacker_camp,
					battle.attacker_icon, 
					battle.attacker_level, 
					(int)battle.attacker.power, 
					new Coord((int)content.battleReportContent.attacker_x, (int)content.battleReportContent.attacker_y),
			        battle.attackerAllianceId, 
					battle.attackerAllianceFlag,
			        battle.attackerAllianceTag,
			        isPVE,
					string.Empty,
					0,
					battle.attacker,
			        battle.result.attacker_remains,
			        battle.result.battleStatics.attacker
					),
				defender = new BattleReportSideInfo(						
					battle.type,
					battle.defender.player_id,
					battle.defender_name,
					battle.defender_camp,
					battle.defender_icon,
					battle.defender_level,
					defenderPower,
					new Coord((int)defenderX, (int)defenderY),
			        battle.defenderAllianceId,
					battle.defenderAllianceFlag,
			        battle.defenderAllianceTag,
			        isPvePoint,
					pveName,
					pveLevel,
					battle.defender,
			        battle.result.defender_remains,
			        battle.result.battleStatics.defender
					),
							
			};

			if (battle.type == BattleType.BATTLE_TYPE_WILD)
			{
				roundInfo.defender.SetResource(battle.location.resourceType, battle.location.resourceLevel);
			}

			if (battle.type == BattleType.BATTLE_TYPE_BOSS_SUMMON)
			{
				roundInfo.defender.isAllianceBoss = true;
				roundInfo.defender.playerIcon = bossIcon;
                roundInfo.defender.allianceBossId = bossAllianceId;
			}
			if (battle.type == BattleType.BATTLE_TYPE_PVE_BOSS)
			{
				roundInfo.defender.playerIcon = bossIcon;
				roundInfo.defender.pveBossAttackPowerPer = bossAttackPowerPer;
			}

			// An alliance territory round with an empty defender name is shown as the territory
			// building itself, with its type taken from the report.
			if (battle.type == BattleType.BATTLE_TYPE_ALLIANCE_TERRITORY)
			{
				if (string.IsNullOrEmpty(battle.defender_name))
				{
					roundInfo.defender.isAllianceBuilding = true;
					roundInfo.defender.buildingType = content.battleReportContent.territoryType;
				}
			}
					
			if (battle.type == BattleType.BATTLE_TYPE_CITY_WAR)
			{
				// Any endurance cut or remaining endurance marks the round as a city war siege;
				// otherwise it is flagged PVP and takes cityWarBossId as its troop id.
				if (content.battleReportContent.attackEndurance != 0 || content.battleReportContent.currEndurance > 0)
                {
                    roundInfo.defender.isCityWarBattle = true;
				}
				else
				{
					roundInfo.defender.isCityWarPVP = true;
                    roundInfo.defender.troopId = (int)battle.cityWarBossId;
				}
			}
			         
			roundInfo.isAttacker = IsAttacker(roundInfo.attacker.playerId, content.battleReportContent.massMemberList);
			roundInfo.isWin = IsWin(isAttackerWin, roundInfo, content.battleReportContent.massMemberList);

			// Only the last round of a city or city mass battle carries the wall endurance
			// numbers; every other round gets -1 in all three fields.
			if ((battle.type == BattleType.BATTLE_TYPE_CITY || battle.type == BattleType.BATTLE_TYPE_CITY_MASS) && i == content.battleReportContent.battleList.Count - 1)
			{
				roundInfo.maxDefense = content.battleReportContent.maxEndurance;
				roundInfo.curDefense = content.battleReportContent.currEndurance;
				roundInfo.cutDefense = content.battleReportContent.attackEndurance;
			}
			else
			{
                roundInfo.maxDefense = -1;
                roundInfo.curDefense = -1;
				roundInfo.cutDefense = -1;
			}
		
			roundList.Add(roundInfo);
		}
	}

	/// <summary>
	/// Takes the first battle's attacker or defender feats, depending on which side the local
	/// player is on. A defender instead gets the glory_battle_victory_multipler parameter when
	/// defending in a mass, or when they are not the defender of any round. uint.Parse throws if
	/// that parameter is not numeric.
	/// </summary>
	private void CalcFeats(ReportContent content)
	{
		myFeats = 0;

		if (content.battleReportContent.battleList == null || content.battleReportContent.battleList.Count <= 0)
        {
			return;
        }

		Battle firstBattle = content.battleReportContent.battleList[0];

		string myPlayerId = App.ProxyMgr.PlayerProxy.playerId;
		BattleType type = firstBattle.type;
		bool isAttackerMass = IsMass(attackMassList);
		bool isDefenderMass = IsMass(defendMassList);
		bool isAttacker = IsAttacker(firstBattle.attacker.player_id, attackMassList);

		myFeats = isAttacker ? firstBattle.attackerGetFeats : firstBattle.defenderGetFeats;
		
		if (!isAttacker)
		{
			bool isBattleHotspot = true;
			if (!isDefenderMass)
			{
				List<Battle> battles = content.battleReportContent.battleList;
				for (int i = 0; i < battles.Count; ++i)
				{
					Battle b = battles[i];
					if (b.defender.player_id == myPlayerId)
					{
						isBattleHotspot = false;
						break;
					}
				}
			}
			
			if (isBattleHotspot)
			{
				myFeats = uint.Parse(GDSKit.parameter.GetInstance("glory_battle_victory_multipler").parameter_value);
			}
		}	
	}
	
	/// <summary>
	/// When the mass list is non-empty, membership alone decides and attackerID is ignored;
	/// otherwise the attacker id must equal the local player's id.
	/// </summary>
	public static bool IsAttacker(string attackerID, List<MassMarchMember> massList)
	{
		if (IsMass(massList))
		{
			return IsMassMember(massList);
		}
		return attackerID == App.ProxyMgr.PlayerProxy.playerId;
	}

	/// <summary>
	/// Without a mass list, the player won if they attacked and the attacker won, or if they did
	/// not attack and the attacker lost. With a mass list, mass membership stands in for having
	/// attacked. Example: attacker lost (false) and player not attacker (false) gives true.
	/// </summary>
	public static bool IsWin(bool isAttackerWinner, BattleReportRoundInfo roundInfo, List<MassMarchMember> attackerMassList)
	{
		if (attackerMassList == null || attackerMassList.Count == 0)
		{
			bool isMyBattle = roundInfo.attacker.playerId == App.ProxyMgr.PlayerProxy.playerId;
			return isAttackerWinner == isMyBattle;
		}
		
		bool isMass = IsMassMember(attackerMassList);
		return isAttackerWinner == isMass;
	}

	public static bool IsMass(List<MassMarchMember> massMemberList)
	{
		return massMemberList != null && massMemberList.Count > 0;
	}

	/// <summary>
	/// Callers check for null or empty first through IsMass or an explicit test, since foreach over
	/// a null list throws.
	/// </summary>
	public static bool IsMassMember(List<MassMarchMember> massMemberList)
	{
		foreach (var member in massMemberList)
		{
			if (member.playerInfo.rpPlayerInfo.playerId == App.ProxyMgr.PlayerProxy.playerId)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Starts from the last battle's hijack info. If the local player has a per-player mass entry,
	/// returns a new HijackInfo with that player's wood, food and silver but the last battle's exp
	/// and items. Otherwise returns the battle's own object.
	/// </summary>
	private HijackInfo GetHijackInfo(ReportContent content)
	{
		BattleReportContent bre = content.battleReportContent;
		
		HijackInfo hi = bre.battleList[bre.battleList.Count - 1].hijackInfo;
		for (int i = 0; i < bre.massHijackInfos.Count; i++)
		{
			MassHijackInfo j = bre.massHijackInfos[i];
			
			if (j.playerId == App.ProxyMgr.PlayerProxy.playerId)
			{
				HijackInfo info = new HijackInfo();
				info.wood = j.wood;
				info.food = j.food;
				info.silver = j.silver;
				info.exp = hi.exp;
				info.itemList.AddRange(hi.itemList);
				return info;
			}
		}
		
		return hi;
	}
}
