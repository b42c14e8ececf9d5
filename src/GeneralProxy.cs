/*
 * Keeps the client-side state for the player's generals and sends the requests that change them.
 * It holds the server-sent general list, a per-name table of config-derived stat calculators,
 * per-general upgrade flags, cached detail responses, reborn compensation estimates and combo
 * information. DoInit builds the static table and the level cap, then registers socket listeners.
 * The response handlers OnRpGeneralList, OnRpGeneralInfo and OnGeneralDetailReceived replace
 * cached data, clear the combo cache, post events and recompute the upgrade flags. Request methods
 * set _requestState first, and level-ups also record the general id, so the handlers know which
 * event to post and which general to diff for unlocked skills. Most list queries dereference
 * _generalList directly, so they need a GENERAL_LIST response to have arrived first.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using GDSKit;
using proto_structs;

public class GeneralProxy : Proxy
{
	#region Constants

	/// <summary>
	/// Cap on enhance count. RefreshGeneralUpgradeFlag stops offering enhancement at this count,
	/// and GetCurNeedGrowthValue returns -1 when a general has reached it.
	/// </summary>
	public const int MAX_ENHANCE_TIMES = 50;
	/// <summary>
	/// Cap on evolve count. At this count RefreshGeneralUpgradeFlag skips the whole enhance/evolve
	/// check and IsGeneralShouldEvolve returns false.
	/// </summary>
	public const int MAX_EVOLVE_TIMES = 10;

	#endregion

	#region Private variables

	/// <summary>
	/// The whole list is replaced on each GENERAL_LIST response. Single entries are overwritten in
	/// place on GENERAL_INFO responses.
	/// </summary>
	private RpGeneralList _generalList;

	/// <summary>
	/// Detail responses that carry a non-empty detailId, keyed by that id.
	/// </summary>
	private Dictionary<string, RpGeneralDetail> general_detail_dic_;
	/// <summary>
	/// Detail responses with an empty detailId, keyed by their general's id. GetGeneralDetail
	/// checks this map first, and ClearTopGeneralCache empties it on its own.
	/// </summary>
	private Dictionary<string, RpGeneralDetail> top5_general_detail_dic_;
	
	/// <summary>
	/// Set by each request method and read by both list/info handlers, which reset it to None after
	/// posting their events. A second request sent before the first reply overwrites the state.
	/// </summary>
	private RequestState _requestState;
	private bool _responseReceived;
	
	/// <summary>
	/// 记录玩家正在升级的将领ID。
	/// </summary>
	private string _currentUpgradingGeneralId;
	
	// 记录武将id和对应的解锁技能。
	private Dictionary<string, List<uint>> _newlyUnlockedSkills = new Dictionary<string, List<uint>>();

	//将领Wrapper列表。
	public Dictionary<string, string> general_wrapper_dic = new Dictionary<string, string>();

	#endregion

	/// <summary>
	/// Keyed by general name and filled once by InitGeneralFinalInfos. Dictionary.Add there means
	/// two config rows with the same name would throw during init.
	/// </summary>
	public Dictionary<string, GeneralFinalInfo> _generalFinalInfos = new Dictionary<string, GeneralProxy.GeneralFinalInfo>();
	/// <summary>
	/// The 100 is only a default. InitMaxLevel overwrites it with the number of general_level rows.
	/// </summary>
	private int _maxGeneralLevel = 100;
	/// <summary>
	/// Static data for one general plus stat calculators. Each stat combines the general_stats row,
	/// the growth row for an enhance level and the evolve row for an evolve level through
	/// App.GameFormula. When withEquipment is set and the player owns a general with this name, the
	/// equipment bonus from BuffDataProxy is added afterwards.
	/// </summary>
	public class GeneralFinalInfo
	{
		public string name;

		public string avatar;
		public int quality;
		public int score;
		public string recommendedTroop;

		public List<general_stats.composed_skill_information> skills;

		/// <summary>
		/// Default-constructed row handed to the formulas for evolve level 0 or below, because
		/// level 0 has no table row. Its fields therefore hold their default values.
		/// </summary>
		private GDSKit.general_evolve zeroLevelEvolve = new GDSKit.general_evolve();

		private GDSKit.general_growth zeroLevelEnhance = new GDSKit.general_growth();

		public SkillFinalInfo GetSkillFinalInfo(int pos, int skillLevel)
		{
			// The position must exist in skills. Otherwise Find yields null and reading skill_id
			// throws.
			int skillId = skills.Find(skl => skl.skill_position == pos).skill_id;
			return App.ProxyMgr.SkillGDSProxy.GetSkillFinalInfo(skillId, skillLevel);
		}

		/// <summary>
		/// The level argument is not used. The growth rate depends only on the enhance row's growth
		/// value and the evolve row's increase_growrate.
		/// </summary>
		public int GetFinalEnhance(int level, int enhanceLevel, int evolveLevel)
		{
			general_stats baseGds = general_stats.GetInstance(name);
			general_evolve evolveGds = GetEvolveGDS(evolveLevel, quality);
			general_growth enhanceGds = GetEnhanceGDS(enhanceLevel, quality);

			return FinalEnhance(baseGds, enhanceGds, evolveGds);
		}

		private int FinalEnhance(general_stats base_gds, general_growth enhance_gds, general_evolve evolve_gds)
		{
            return App.GameFormula.CalculateGeneralFinalEnhance(0, enhance_gds.generl_gowth_value, evolve_gds.increase_growrate);
		}

		/// <summary>
		/// Pipeline: base attack from initial value, coefficient, quality and level; then the final
		/// formula with the evolve increase and the growth rate from FinalEnhance; then the
		/// equipment bonus is added unscaled.
		/// </summary>
		public int GetFinalAttack(int level, int enhanceLevel, int evolveLevel,bool withEquipment = true)
		{
			general_stats baseGds = general_stats.GetInstance(name);
			general_evolve evolveGds = GetEvolveGDS(evolveLevel, quality);
			general_growth enhanceGds = GetEnhanceGDS(enhanceLevel, quality);
			int enhance = FinalEnhance(baseGds, enhanceGds, evolveGds);

			int baseAttack = App.GameFormula.CalculateGeneralBaseAttack(baseGds.initial_attack, baseGds.coefficient_attack, quality, level);
			int bonusAttack = 0;
			// The lookup is by name, so for a general the player does not own, targetGeneral is
			// null and the bonus stays 0.
			General targetGeneral = App.ProxyMgr.GeneralProxy.GetGeneralByName(name);
			if (withEquipment && targetGeneral != null)
			{
				bonusAttack = App.ProxyMgr.BuffDataProxy.GetGeneralEquipmentAdditive(targetGeneral, EquipmentPropertyType.ATTACK);
			}
			return App.GameFormula.CalculateGeneralFinalAttack(
				baseAttack,
				evolveGds.increase_attack,
				enhance,
				0) + bonusAttack;
		}
		/// <summary>
		/// Same pipeline as GetFinalAttack, using the life fields and the LIFE equipment property.
		/// </summary>
		public int GetFinalLife(int level, int enhanceLevel, int evolveLevel,bool withEquipment = true)
		{
			general_stats baseGds = general_stats.GetInstance(name);
			general_evolve evolveGds = GetEvolveGDS(evolveLevel, quality);
			general_growth enhanceGds = GetEnhanceGDS(enhanceLevel, quality);
			int enhance = FinalEnhance(baseGds, enhanceGds, evolveGds);

			int baseLife = App.GameFormula.CalculateGeneralBaseLife(baseGds.initial_life, baseGds.coefficient_life, quality, level);
			int bonusLife = 0;
			General targetGeneral = App.ProxyMgr.GeneralProxy.GetGeneralByName(name);
			if (withEquipment && targetGeneral != null)
			{
				bonusLife = App.ProxyMgr.BuffDataProxy.GetGeneralEquipmentAdditive(targetGeneral, EquipmentPropertyType.LIFE);
			}
			return App.GameFormula.CalculateGeneralFinalLife(
				baseLife,
				evolveGds.increase_life,
				enhance,
				0) + bonusLife;
		}
		/// <summary>
		/// Same pipeline as GetFinalAttack, using the defense fields and the DEFENSE equipment
		/// property.
		/// </summary>
		public int GetFinalDefence(int level, int enhanceLevel, int evolveLevel,bool withEquipment = true)
		{
			general_stats baseGds = general_stats.GetInstance(name);
			general_evolve evolveGds = GetEvolveGDS(evolveLevel, quality);
			general_growth enhanceGds = GetEnhanceGDS(enhanceLevel, quality);
			int enhance = FinalEnhance(baseGds, enhanceGds, evolveGds);

			int baseDefence = App.GameFormula.CalculateGeneralBaseDefence(baseGds.initial_defense, baseGds.coefficient_defense, quality, level);
			int bonusDefence = 0;
			General targetGeneral = App.ProxyMgr.GeneralProxy.GetGeneralByName(name);
			if (withEquipment && targetGeneral != null)
			{
				bonusDefence = App.ProxyMgr.BuffDataProxy.GetGeneralEquipmentAdditive(targetGeneral, EquipmentPropertyType.DEFENSE);
			}
			return App.GameFormula.CalculateGeneralFinalDefence(
				baseDefence,
				evolveGds.increase_defense,
				enhance,
				0) + bonusDefence;
		}
		/// <summary>
		/// Unlike attack, life and defence, leadership does not use FinalEnhance. It adds the
		/// growth row's leadership value and the evolve row's increase_leadership directly to the
		/// base value.
		/// </summary>
		public int GetFinalLeadership(int level, int enhanceLevel, int evolveLevel, bool withEquipment = true)
		{
			general_stats baseGds = general_stats.GetInstance(name);
			general_evolve evolveGds = GetEvolveGDS(evolveLevel, quality);
			general_growth enhanceGds = GetEnhanceGDS(enhanceLevel, quality);

			int baseLeadership = App.GameFormula.CalculateGeneralBaseLeadership(
				baseGds.initial_leadership,
				baseGds.coefficient_leadership,
				quality,
				level);
			int bonusLeadership = 0;
			General targetGeneral = App.ProxyMgr.GeneralProxy.GetGeneralByName(name);
			if (withEquipment && targetGeneral != null)
			{
				bonusLeadership = App.ProxyMgr.BuffDataProxy.GetGeneralEquipmentAdditive(targetGeneral, EquipmentPropertyType.LEADERSHIP);
			}
			return App.GameFormula.CalculateGeneralFinalLeadership(
				baseLeadership,
				enhanceGds.generl_leadership_value,
				evolveGds.increase_leadership) + bonusLeadership;
		}
		/// <summary>
		/// Level is not used. Crit comes only from the config's initial_crit plus the equipment
		/// bonus. Dodge, hit and impale below follow the same pattern.
		/// </summary>
		public int GetFinalCrit(int level, bool withEquipment = true)
		{
			general_stats baseGds = general_stats.GetInstance(name);
			int bonusCrit = 0;
			General targetGeneral = App.ProxyMgr.GeneralProxy.GetGeneralByName(name);
			if (withEquipment && targetGeneral != null)
			{
				bonusCrit = App.ProxyMgr.BuffDataProxy.GetGeneralEquipmentAdditive(targetGeneral, EquipmentPropertyType.CRIT);
			}
			return App.GameFormula.CalculateGeneralFinalCrit(
				baseGds.initial_crit,
				0) + bonusCrit;
		}
		public int GetFinalDodge(int level, bool withEquipment = true)
		{
			general_stats baseGds = general_stats.GetInstance(name);
			int bonusDodge = 0;
			General targetGeneral = App.ProxyMgr.GeneralProxy.GetGeneralByName(name);
			if (withEquipment && targetGeneral != null)
			{
				bonusDodge = App.ProxyMgr.BuffDataProxy.GetGeneralEquipmentAdditive(targetGeneral, EquipmentPropertyType.DODGE);
			}
			return App.GameFormula.CalcuateGeneralFinalDodge(
				baseGds.initial_dodge,
				0) + bonusDodge;
		}

		public int GetFinalHit(int level, bool withEquipment = true)
		{
			general_stats baseGds = general_stats.GetInstance(name);
			int bonusHit = 0;
			General targetGeneral = App.ProxyMgr.GeneralProxy.GetGeneralByName(name);
			if (withEquipment && targetGeneral != null)
			{
				bonusHit = App.ProxyMgr.BuffDataProxy.GetGeneralEquipmentAdditive(targetGeneral, EquipmentPropertyType.HIT);
			}
			return App.GameFormula.CalcuateGeneralFinalHit(
				baseGds.initial_hit,
				0) + bonusHit;
		}

		public int GetFinalImpale(int level, bool withEquipment = true)
		{
			general_stats baseGds = general_stats.GetInstance(name);
			int bonusImpale = 0;
			General targetGeneral = App.ProxyMgr.GeneralProxy.GetGeneralByName(name);
			if (withEquipment && targetGeneral != null)
			{
				// Impale takes two equipment sources: the IMPALE additive and the "base_impale"
				// buff value, which is converted with Convert.ToInt32.
				bonusImpale = App.ProxyMgr.BuffDataProxy.GetGeneralEquipmentAdditive(targetGeneral, EquipmentPropertyType.IMPALE) + Convert.ToInt32(App.ProxyMgr.BuffDataProxy.GetGeneralEquipmentBuff(targetGeneral, "base_impale"));
			}
			return App.GameFormula.CalcuateGeneralFinalImpale(
				baseGds.initial_impale,
				0) + bonusImpale;
		}

		/// <summary>
		/// Attack, defense and life are computed without equipment. Leadership is copied from the
		/// server's finalLeaderShip, so it keeps whatever equipment effect the server included.
		/// </summary>
		public Dictionary<string, int> CreateCompatibleInfoDict(General ge, bool includeGrowRate = true)
		{
			var dataDict = new Dictionary<string, int>
			{
				{"attack", GetFinalAttack(ge.level, ge.enhanseTimes, ge.evolveTimes, false)},
				{"defense", GetFinalDefence(ge.level, ge.enhanseTimes, ge.evolveTimes, false)},
				{"life", GetFinalLife(ge.level, ge.enhanseTimes, ge.evolveTimes, false)},
			};
			if (includeGrowRate)
			{
				dataDict.Add("growrate", GetFinalEnhance(ge.level, ge.enhanseTimes, ge.evolveTimes));
			}
			dataDict.Add("leadership", (int)ge.finalLeaderShip);
			return dataDict;
		}

		/// <summary>
		/// Projects stats to target levels. Leadership keeps the general's current extra over the
		/// computed base. Example: finalLeaderShip 120 with a computed 100 gives addOn 20, so a
		/// target base of 110 is reported as 130.
		/// </summary>
		public Dictionary<string, int> CreateCompatibleInfoDict(General ge, int dstLevel, int dstEnhance, int dstEvolve,bool includeGrowRate = true)
		{
			var dataDict = new Dictionary<string, int>
			{
				{"attack", GetFinalAttack(dstLevel, dstEnhance, dstEvolve, false)},
				{"defense", GetFinalDefence(dstLevel, dstEnhance, dstEvolve, false)},
				{"life", GetFinalLife(dstLevel, dstEnhance, dstEvolve, false)},
			};
			if (includeGrowRate)
			{
				dataDict.Add("growrate", GetFinalEnhance(dstLevel, dstEnhance, dstEvolve));
			}

			// With no owned general there is no server leadership to compare against, so the plain
			// computed value is used.
			if (ge != null)
			{
				// 装备武将的时候要考虑武将装备带来的统率变化。handed 是考武将当前由于装备带来的增益
				int handed = GetFinalLeadership(ge.level, ge.enhanseTimes, ge.evolveTimes, false);
				int addOn = (int)ge.finalLeaderShip - handed;
				dataDict.Add("leadership", GetFinalLeadership(dstLevel, dstEnhance, dstEvolve, false) + addOn);
			}
			else
			{
				dataDict.Add("leadership", GetFinalLeadership(dstLevel, dstEnhance, dstEvolve, false));
			}
			return dataDict;
		}

		/// <summary>
		/// A null general gives an empty dictionary. Leadership again comes from the server value,
		/// not from GetFinalLeadership.
		/// </summary>
		public Dictionary<string, int> CreatGeneralStatusValueDic(General ge, bool withEquipment = false)
		{
			Dictionary<string, int> dic = new Dictionary<string, int>();
			if (ge == null)
			{
				return dic;
			}
			dic.Add("attack", GetFinalAttack(ge.level, ge.enhanseTimes, ge.evolveTimes, withEquipment));
			dic.Add("defense", GetFinalDefence(ge.level, ge.enhanseTimes, ge.evolveTimes, withEquipment));
			dic.Add("life", GetFinalLife(ge.level, ge.enhanseTimes, ge.evolveTimes, withEquipment));
			dic.Add("leadership",  (int)ge.finalLeaderShip );
			dic.Add("crit", GetFinalCrit(ge.level, withEquipment));
			dic.Add("dodge", GetFinalDodge(ge.level, withEquipment));
			dic.Add("hit", GetFinalHit(ge.level, withEquipment));
			dic.Add("impale", GetFinalImpale(ge.level, withEquipment));
			return dic;
		}

		/// <summary>
		/// Attack, defense, life, crit, dodge and hit are turned into ratios by the formulas, the
		/// first three also using the level. Leadership and impale are returned as raw numbers cast
		/// to double.
		/// </summary>
		public Dictionary<string, double> CreatGeneralStatusRatioDic(General ge, bool withEquipment = false)
		{
			Dictionary<string, double> dic = new Dictionary<string, double>();
			if (ge == null)
			{
				return dic;
			}
			dic.Add("attack", App.GameFormula.GeneralAttackNumber2Ratio(GetFinalAttack(ge.level, ge.enhanseTimes, ge.evolveTimes, withEquipment), ge.level));
			dic.Add("defense", App.GameFormula.GeneralDefenceNumber2Ratio(GetFinalDefence(ge.level, ge.enhanseTimes, ge.evolveTimes, withEquipment), ge.level));
			dic.Add("life", App.GameFormula.GeneralLifeNumber2Ratio(GetFinalLife(ge.level, ge.enhanseTimes, ge.evolveTimes, withEquipment), ge.level));
			dic.Add("leadership", (double)(int)ge.finalLeaderShip);
			dic.Add("crit", App.GameFormula.GeneralCritNumber2Ratio(GetFinalCrit(ge.level, withEquipment)));
			dic.Add("dodge", App.GameFormula.GeneralDodgeNumber2Ratio(GetFinalDodge(ge.level, withEquipment)));
			dic.Add("hit", App.GameFormula.GeneralHitNumber2Ratio(GetFinalHit(ge.level, withEquipment)));
			dic.Add("impale", (double)GetFinalImpale(ge.level, withEquipment));
			return dic;
		}

		/// <summary>
		/// Levels above 0 read the config row for that level and quality. Zero or negative levels
		/// use the shared default row.
		/// </summary>
		private general_evolve GetEvolveGDS(int envolveLevel, int quality)
		{
			if (envolveLevel > 0)
			{
				return GDSKit.general_evolve.GetInstance(envolveLevel, quality);
			}
			else
			{
				return zeroLevelEvolve;
			}
		}

		private general_growth GetEnhanceGDS(int enhanceLevel, int quality)
		{
			if (enhanceLevel > 0)
			{
				return GDSKit.general_growth.GetInstance(enhanceLevel, quality);
			}
			else
			{
				return zeroLevelEnhance;
			}
		}
	}

	public Dictionary<string, GeneralProxy.GeneralFinalInfo> GeneralFinalInfos
	{
		get { return _generalFinalInfos; }
	}

	/// <summary>
	/// Builds one GeneralFinalInfo per general_stats row. The skill list is a new List, so adding
	/// or removing entries does not change the row's array.
	/// </summary>
	private void InitGeneralFinalInfos()
	{
		List<general_stats> staticData = general_stats.Find(g => true);
		foreach (var value in staticData)
		{
			GeneralFinalInfo final = new GeneralFinalInfo();
			final.name = value.general_name;
			final.quality = value.general_quality;
			final.score = value.general_score;
			// Icon names are stored lowercased.
			final.avatar = value.general_icon.ToLower();
			final.recommendedTroop = value.recommend_troop;

			final.skills = new List<GDSKit.general_stats.composed_skill_information>(value.skill_information);
			_generalFinalInfos.Add(value.general_name, final);
		}
	}

	/// <summary>
	/// An unknown name fails Utils.Assert and then returns null, so callers that go on to use the
	/// result must pass valid names.
	/// </summary>
	public GeneralProxy.GeneralFinalInfo GetGeneralFinalInfo(string generalName)
	{
		GeneralProxy.GeneralFinalInfo info = null;
		if (!_generalFinalInfos.TryGetValue(generalName, out info))
		{
			Utils.Assert(false, "Unknown general name : " + generalName);
		}
		return info;
	}

	private void InitMaxLevel()
	{
		List<general_level> staticData = general_level.Find(l => true);
		// Assumes one general_level row per level, so the row count is the highest level.
		_maxGeneralLevel = staticData.Count;
	}

	public int MaxGeneralLevel
	{
		get { return _maxGeneralLevel; }
	}

	/// <summary>
	/// The detail dictionaries and static tables are created before the listeners are registered,
	/// so any response handled afterwards finds them ready.
	/// </summary>
	public override void DoInit()
	{

		general_detail_dic_ = new Dictionary<string, RpGeneralDetail>();
		top5_general_detail_dic_ = new Dictionary<string, RpGeneralDetail>();


		InitGeneralFinalInfos();
		InitMaxLevel();

		RegisterNetworkHandlers();
	}

	public override void DoDestroy()
	{
		UnRegisterNetworkHandlers();
	}

	public RpGeneralList GeneralList
	{
		get
		{
			return _generalList;
		}
	}

	/// <summary>
	/// Returns 0 until a general list has arrived.
	/// </summary>
	public int GetGeneralCount()
	{
		if (_generalList != null && _generalList.generalList != null)
		{
			return _generalList.generalList.Count;
		}
		return 0;
	}

	/// <summary>
	/// Returns null when no general matches, but throws if no general list has been received yet.
	/// GetGeneralByName behaves the same.
	/// </summary>
	public General GetGeneral(string id)
	{
		return _generalList.generalList.Find((g) =>
		{
			return g.id == id;
		});
	}

	public General GetGeneralByName(string name)
	{
		return _generalList.generalList.Find((g) =>
		{
			return g.name == name;
		});
	}

	/// <summary>
	/// Keeps generals that look untrained: level 1, every skill unlocked at level 1 still at level
	/// 1, enhanced at most once, and in neither a march team nor the arena team. The result is
	/// sorted by CompareGeneralForDecompose.
	/// </summary>
	public List<General> GetGeneralListForDecompose()
	{
		List<General> ret = new List<General>();

		ret = _generalList.generalList.FindAll(g =>
		{
			if (g.level > 1) // Level > 1
			{
				return false;
			}

			List<GeneralSkillInfo> skillInfos = g.skillInfos; // Skill level > 1
			GeneralFinalInfo generalFinalInfo = GetGeneralFinalInfo(g.name);
			foreach (var skillInfo in generalFinalInfo.skills)
			{
				if (skillInfo.skill_unlock_level <= 1)
				{
					// A skill missing from the general's list counts as untrained.
					GeneralSkillInfo skill = skillInfos.Find(s => s.pos == skillInfo.skill_position);
					if (skill != null && skill.level > 1)
					{
						return false;
					}
				}
			}

			// The check is "> 1", so a general enhanced exactly once still qualifies.
			if (g.enhanseTimes > 1) // Enhance > 1
			{
				return false;
			}
			// 不可分解武将列表（在队伍，在竞技场队伍里面的武将）
			if (App.ProxyMgr.MarchTeamProxy.IsGeneralInTeam(g))
			{
				return false;
			}
			if (App.ProxyMgr.ArenaProxy.IsGeneralInArenaTeam(g.name))
			{
				return false;
			}

			return true;
		});

		ret.Sort((g1, g2) =>
		{
			return CompareGeneralForDecompose(g1.name, g2.name);
		});
		return ret;
	}

	/// <summary>
	/// Higher config quality sorts first, hence the negation. Equal quality falls back to name
	/// order via string.CompareTo. Both names must exist in general_stats.
	/// </summary>
	public int CompareGeneralForDecompose(string aname, string bname)
	{
		int quality = general_stats.GetInstance(aname).general_quality;

		int quality2 = general_stats.GetInstance(bname).general_quality;


		int qualityValue = quality.CompareTo(quality2);
		if (qualityValue != 0)
		{
			return -qualityValue;
		}

		return aname.CompareTo(bname);
	}

	/// <summary>
	/// Sorts a copy of the list, so the cached list keeps its server order.
	/// </summary>
	public List<General> GetGeneralListForGeneralHall()
	{
		List<General> ret = new List<General>();
		ret.AddRange(_generalList.generalList);

		ret.Sort(CompareGeneralForGeneralHall);

		return ret;
	}

	/// <summary>
	/// Orders by quality, then level, then current exp, each descending, then by name ascending.
	/// Example: two quality-4 generals at level 20 with 500 and 300 exp put the 500-exp one first.
	/// </summary>
	private int CompareGeneralForGeneralHall(General a, General b)
	{
		int quality = general_stats.GetInstance(a.name).general_quality;
		int quality2 = general_stats.GetInstance(b.name).general_quality;
		int qualityValue = quality.CompareTo(quality2);
		if (qualityValue != 0)
		{
			return -qualityValue;
		}

		qualityValue = a.level.CompareTo(b.level);
		if (qualityValue != 0)
		{
			return -qualityValue;
		}

		qualityValue = a.curexp.CompareTo(b.curexp);
		if (qualityValue != 0)
		{
			return -qualityValue;
		}

		return a.name.CompareTo(b.name);
	}

	/// <summary>
	/// Only generals with a negative teamPosition are returned, sorted by the same keys as the
	/// general hall.
	/// </summary>
	public List<General> GetGeneralListForMarchteam()
	{
		List<General> ret = new List<General>();
		foreach (var general in _generalList.generalList)
		{
			if (general.teamPosition < 0)
			{
				ret.Add(general);
			}
		}

		ret.Sort(CompareGeneralForMarchteam);
		return ret;
	}
    
	/// <summary>
	/// Sorts the caller's list in place and returns that same list.
	/// </summary>
	public List<General> GetSortedGenerals(List<General> generals)
	{
		generals.Sort(CompareGeneralForMarchteam);
		return generals;
	}
	
    private int CompareGeneralForMarchteam(General a, General b)
	{
		int quality = general_stats.GetInstance(a.name).general_quality;
		int quality2 = general_stats.GetInstance(b.name).general_quality;
		int qualityValue = quality.CompareTo(quality2);
		if (qualityValue != 0)
		{
			return -qualityValue;
		}

		qualityValue = a.level.CompareTo(b.level);
		if (qualityValue != 0)
		{
			return -qualityValue;
		}

		qualityValue = a.curexp.CompareTo(b.curexp);
		if (qualityValue != 0)
		{
			return -qualityValue;
		}

		return a.name.CompareTo(b.name);
	}

	/// <summary>
	/// Starts from 1, so with no generals or no skills the result is 1.
	/// </summary>
	public uint GetTheMaxGeneralSkillLevel()
	{
		uint skillLevel = 1; //等级下限为1

		foreach (General g in _generalList.generalList)
		{
			foreach (GeneralSkillInfo si in g.skillInfos)
			{
				if (si.level > skillLevel)
				{
					skillLevel = si.level;
				}
			}
		}
		return skillLevel;
	}

	/// <summary>
	/// A key present in both caches resolves to the top-general entry. A miss returns null.
	/// </summary>
	public RpGeneralDetail GetGeneralDetail(string key)
	{
		if (top5_general_detail_dic_.ContainsKey(key))
		{
			return top5_general_detail_dic_[key];
		}
		if (general_detail_dic_.ContainsKey(key))
		{
			return general_detail_dic_[key];
		}
		return null;
	}

	public void ClearTopGeneralCache()
	{
		top5_general_detail_dic_.Clear();
	}

	/// <summary>
	/// Counts level, enhance/evolve and skill flags only. Equipment availability does not count
	/// here, unlike in IsGeneralUpgradable.
	/// </summary>
	public bool HasAnyGeneralUpgradable()
	{

		foreach (KeyValuePair<string, GeneralUpgradeValue> item in _generalUpgradable)
		{
			if (item.Value.levelup || item.Value.enhanceOrEnvolve || item.Value.skillLevelup)
			{
				return true;
			}
		}


		return false;

	}

	#region 武将升级 增强 进化 相关检测

	/// <summary>
	/// Per-general flags written by RefreshGeneralUpgradeFlag. All four default to false.
	/// </summary>
	public class GeneralUpgradeValue
	{
		public bool levelup = false;
		public bool enhanceOrEnvolve = false;
		public bool skillLevelup = false;
		public bool canWearEquipment = false;
	}
	/// <summary>
	/// Keyed by general id and rebuilt from scratch on every refresh. Ids without an entry read as
	/// false in all the Can* queries.
	/// </summary>
	private Dictionary<string, GeneralUpgradeValue> _generalUpgradable = new Dictionary<string, GeneralUpgradeValue>();
	public bool IsGeneralUpgradable(string generalId)
	{
		GeneralUpgradeValue val;
		if (_generalUpgradable.TryGetValue(generalId, out val))
		{
			return val.levelup || val.enhanceOrEnvolve || val.skillLevelup || val.canWearEquipment;
		}

		return false;
	}
	public bool CanGeneralLevelUp(string generalId)
	{
		GeneralUpgradeValue val;
		if (_generalUpgradable.TryGetValue(generalId, out val))
		{
			return val.levelup;
		}

		return false;
	}
	public bool CanGeneralEnhanceOrEnvolve(string generalId)
	{
		GeneralUpgradeValue val;
		if (_generalUpgradable.TryGetValue(generalId, out val))
		{
			return val.enhanceOrEnvolve;
		}

		return false;
	}
	public bool CanGeneralSkillLevelUp(string generalId)
	{
		GeneralUpgradeValue val;
		if (_generalUpgradable.TryGetValue(generalId, out val))
		{
			return val.skillLevelup;
		}

		return false;
	}

	public bool CanGeneralWearEquipment(string generalId)
	{
		GeneralUpgradeValue val;
		if (_generalUpgradable.TryGetValue(generalId, out val))
		{
			return val.canWearEquipment;
		}

		return false;
	}


	/// <summary>
	/// 依次计算各武将是否可以升级 增强 进化 以及武将技能是否可以升级
	/// </summary>
	public void RefreshGeneralUpgradeFlag()
	{
		// Cleared first, so generals that have left the list lose their flags.
		_generalUpgradable.Clear();

		RpPlayer player = App.ProxyMgr.PlayerProxy.player;
		int playerLevel = (int)player.level;
		// Each feature stays locked while the player's level is below its function_unlock
		// threshold. A locked feature forces its flag to false.
		bool general_enhance_locked = (playerLevel < function_unlock.GetInstance("general_enhance").player_level);
		bool general_skill_locked = (playerLevel < function_unlock.GetInstance("general_skill").player_level);
		bool equipment_locked = (playerLevel < function_unlock.GetInstance("equipment").player_level);

		if (_generalList != null && _generalList.generalList != null)
		{
			foreach (General general in _generalList.generalList)
			{
				// Generals with a negative teamPosition get no entry, so every query reports false
				// for them.
				if (general.teamPosition < 0) continue;

				GeneralUpgradeValue val = new GeneralUpgradeValue();

				if (general.level < this.MaxGeneralLevel)
				{
					// Needs the next level's required exp to be covered by current exp plus the
					// player's shared exp, and the general must stay below the player's level.
					// Example: level 9, curexp 300, shareExp 200, next row needs 450, so 500 ≥ 450
					// and it is true if the player is level 10 or more.
					general_level gl = GDSKit.general_level.GetInstance((int)(general.level + 1));
					val.levelup = (general.curexp + player.shareExp >= gl.general_exp)
						&& (general.level < player.level);
				}
				else
				{
					val.levelup = false;
				}

				if (!general_enhance_locked)
				{
					general_stats generalGDS = general_stats.GetInstance(general.name);
					bool Evolvable = false; bool Enhanceable = false;
					// When the enhance count equals the next evolve row's required growth level,
					// only evolving is considered. Otherwise only enhancing is. Example: required
					// 10 with enhanseTimes 10 checks evolve; enhanseTimes 9 checks enhance.
					if (general.evolveTimes < MAX_EVOLVE_TIMES)
					{
						general_evolve generalEvolve = general_evolve.GetInstance(general.evolveTimes + 1, generalGDS.general_quality);
						if (general.enhanseTimes == generalEvolve.generl_revolution_need_gowth_level)
						{
							Evolvable = true;
							// Evolving also needs enough fragments for this general.
							if (App.ProxyMgr.GeneralFragmentProxy.GetFragmentNumberByGeneralName(general.name) < generalEvolve.general_revolution_fragment_need)
							{
								Evolvable = false;
							}
							// Every required item must be in stock. The loop stops at the first
							// shortfall.
							if (Evolvable && generalEvolve.generl_revolution_item_need != null)
							{
								foreach (general_evolve.composed_generl_revolution_item_need reqitem in generalEvolve.generl_revolution_item_need)
								{
									if (App.ProxyMgr.PlayerItemProxy.GetItemCount(reqitem.item_name) < reqitem.item_quantity)
									{
										Evolvable = false;
										break;
									}
								}
							}
						}
						else if (general.enhanseTimes < MAX_ENHANCE_TIMES)
						{
							general_growth generalEnhance = general_growth.GetInstance(general.enhanseTimes + 1, generalGDS.general_quality);
							if (player.growthPoint >= generalEnhance.generl_gowth_need_value)
							{
								Enhanceable = true;
							}
						}
					}

					val.enhanceOrEnvolve = (Evolvable || Enhanceable);
				}
				else
				{
					val.enhanceOrEnvolve = false;
				}


				bool skillLevelUp = false;
				if (!general_skill_locked)
				{
					// !! 此处判断所有带了经验书的技能，只要有一个能升级起来。就是true;
					ulong playerSilver = App.ProxyMgr.CityProxy.GetResourceULong(CityProxy.ResType.SILVER);
					int skillBookCount = App.ProxyMgr.PlayerItemProxy.GetSkillBookCount();
					for (int i = 0; i < general.skillInfos.Count; i++)
					{
						GeneralSkillInfo skillInfo = general.skillInfos[i];
						// Skills at level 20 or higher are skipped.
						if (skillInfo.level >= 20)
						{
							continue;
						}

						// The costs compared are those on the skill's final info at its current
						// level.
						SkillFinalInfo skillFinalInfo = GetGeneralFinalInfo(general.name).GetSkillFinalInfo((int)skillInfo.pos, (int)skillInfo.level);
						if (skillBookCount >= skillFinalInfo.skillUpgradeItemCost
							&& playerSilver >= (ulong)(long)skillFinalInfo.skillUpgradeSilverCost)
						{
							skillLevelUp = true;
							break;
						}
					}

				}

				val.skillLevelup = skillLevelUp;

				val.canWearEquipment = false;
				if (!equipment_locked)
				{
					// Maps of the general's worn pieces and the best unworn pieces, both keyed by
					// position.
					Dictionary<EquipmentPostion, Equipment> equipments = App.ProxyMgr.EquipmentProxy.GetEquipmentGeneralWear(general.id);
					Dictionary<EquipmentPostion, Equipment> equipments_tobe_wear = App.ProxyMgr.EquipmentProxy.GetBestEquipmentNotWear();
					// No unworn pieces gives false. A general wearing nothing gives true.
					// Otherwise the flag is true only if some position 1–6 defined in the enum is
					// empty on the general and has an unworn piece waiting.
					if (equipments_tobe_wear.Count <= 0)
					{
						val.canWearEquipment = false;
					}
					else if ((equipments == null) && (equipments_tobe_wear.Count > 0))
					{
						val.canWearEquipment = true;
					}
					else if (equipments_tobe_wear.Count > 0)
					{
						val.canWearEquipment = false;
						for (int i = 1; i <= 6; i++)
						{
							if (!Enum.IsDefined(typeof(EquipmentPostion), i))
							{
								continue;
							}
							EquipmentPostion pos = (EquipmentPostion)i;
							if (equipments.ContainsKey(pos))
							{
								continue;
							}
							if (equipments_tobe_wear.ContainsKey(pos))
							{
								val.canWearEquipment = true;
								break;
							}
						}
					}
				}

				_generalUpgradable.Add(general.id, val);

			}
		}

		// Posted after every flag is rebuilt, then fragment composable flags are refreshed if that
		// proxy exists.
		App.EventMgr.Post(EventId.GeneralUpgradeInfoUpdated, null);

		if (App.ProxyMgr.GeneralFragmentProxy != null)
		{
			App.ProxyMgr.GeneralFragmentProxy.UpdateComposableFlag();
		}
	}

	#endregion

	#region 武将重生
	/// <summary>
	/// True if the general is above level 1, has any skill above level 1, or has ever been enhanced
	/// or evolved. The general must be owned, because its lookup result is used without a null
	/// check.
	/// </summary>
	public bool Rebornable(string gnrName)
	{
		General gnr = GetGeneralByName(gnrName);
		// 武将等级高于1
		if (gnr.level > 1)
			return true;
		// 武将技能等级高于1
		foreach (GeneralSkillInfo skillInfo in gnr.skillInfos)
		{
			if (skillInfo.level > 1)
				return true;
		}
		// 武将强化或进化过
		if (gnr.enhanseTimes > 0 || gnr.evolveTimes > 0)
			return true;

		// 不满足重生条件
		return false;
	}

	/// <summary>
	/// Estimated resources returned by reborn, plus the consume entries copied from the quality's
	/// general_reborn row.
	/// </summary>
	public class RebornInfo
	{
		public string generalName;
		public ulong exp;
		public ulong growth;
		public ulong silver;
		public ulong fragment;
		public int skillbook;
		public List<Tupple<string, ulong>> items;
		public general_reborn.composed_general_reborn_consume[] consumes;
	}

	/// <summary>
	/// Sums what was spent on each upgrade path from config rows for the general's quality, scales
	/// each sum by its general_reborn multiplier, and floors it with Mathf.Floor. The
	/// multiplication and floor happen in float.
	/// </summary>
	public RebornInfo GetRebornCompensation(string gnrName)
	{
		General gnr = GetGeneralByName(gnrName);
		general_stats gl = general_stats.GetInstance(gnrName);
		general_reborn consumeInfo = general_reborn.GetInstance(gl.general_quality);

		// 计算经验补偿
		ulong reborn_exp = 0;
		// Adds the rows for levels 1 through the current level, then current exp. Example: rows
		// summing to 300 plus curexp 50 gives 350; a multiplier of 0.8 gives 280.
		for (int i = 1; i <= gnr.level; i++)
			reborn_exp += (ulong)general_level.GetInstance(i).general_exp;
		reborn_exp += (ulong)gnr.curexp;
		reborn_exp = (ulong)Mathf.Floor(reborn_exp * consumeInfo.general_reborn_exp_multiply);

		// 计算成长率补偿
		ulong reborn_growth = 0;
		// One growth cost for each enhance performed, rows 1 through enhanseTimes.
		for (int i = 1; i <= gnr.enhanseTimes; i++)
		{
			reborn_growth += (ulong)general_growth.GetInstance(i, gl.general_quality).generl_gowth_need_value;
		}
		reborn_growth = (ulong)Mathf.Floor(reborn_growth * consumeInfo.general_reborn_growth_multiply);

		// 计算技能书补偿
		ulong reborn_silver = 0;
		int reborn_skillbook = 0;
		List<general_stats.composed_skill_information> skill_info = new List<general_stats.composed_skill_information>(gl.skill_information);
		foreach (GeneralSkillInfo skillInfo in gnr.skillInfos)
		{
			// Each owned skill position must exist in the config's skill list.
			int skillId = skill_info.Find(s => s.skill_position == skillInfo.pos).skill_id;

			// Costs start at level 2 because level 1 was never paid for. A skill at level 4 adds
			// the rows for levels 2, 3 and 4. Missing rows are skipped.
			for (int j = 2; j < skillInfo.level + 1; j++)
			{
				general_skill skillEntry = general_skill.GetInstance(skillId, j);

				if (skillEntry != null)
				{
					reborn_silver += (ulong)skillEntry.silver_cost;
					reborn_skillbook += skillEntry.skill_book_cost;
				}
			}
		}
		reborn_skillbook = (int)Mathf.Floor(reborn_skillbook * consumeInfo.general_reborn_growth_multiply);
		reborn_silver = (ulong)Mathf.Floor(reborn_silver * consumeInfo.general_reborn_silver_multiply);

		// 计算转生石补偿
		ulong reborn_fragment = 0;
		// Fragments for each evolve step performed, rows 1 through evolveTimes.
		for (int i = 1; i <= gnr.evolveTimes; i++)
		{
			reborn_fragment += (ulong)general_evolve.GetInstance(i, gl.general_quality).general_revolution_fragment_need;
		}
		reborn_fragment = (ulong)Mathf.Floor(reborn_fragment * consumeInfo.general_reborn_fragment_multiply);

		// 计算道具补偿
		Dictionary<string, int> items_dict = new Dictionary<string, int>();
		// Required items from each evolve step are summed per item name, then each total is scaled
		// and floored separately.
		for (int i = 1; i <= gnr.evolveTimes; i++)
		{
			general_evolve gel = general_evolve.GetInstance(i, gl.general_quality);
			if (gel.generl_revolution_item_need.Length <= 0)
				continue;
			foreach (var item_need in gel.generl_revolution_item_need)
			{
				if (items_dict.ContainsKey(item_need.item_name))
				{
					items_dict[item_need.item_name] += item_need.item_quantity;
				}
				else
				{
					items_dict.Add(item_need.item_name, item_need.item_quantity);
				}
			}
		}
		List<Tupple<string, ulong>> reborn_items = new List<Tupple<string, ulong>>();
		foreach (var pair in items_dict)
		{
			reborn_items.Add(new Tupple<string, ulong>(pair.Key, (ulong)Mathf.Floor(pair.Value * consumeInfo.general_reborn_item_multiply)));
		}

		return new RebornInfo
		{
			generalName = gnrName,
			exp = reborn_exp,
			growth = reborn_growth,
			silver = reborn_silver,
			fragment = reborn_fragment,
			skillbook = reborn_skillbook,
			items = reborn_items,
			consumes = consumeInfo.general_reborn_consume
		};
	}

	/// <summary>
	/// The general must be owned, since its id is read from the name lookup. sc is handed to
	/// SendProto as the success callback.
	/// </summary>
	public void Reborn(string generalName, SocketMgr.SuccessCallback sc)
	{
		RqGeneral rq = RequestVO.Create<RqGeneral>();
		rq.generalId = GetGeneralByName(generalName).id;

		App.SocketMgr.SendProto(common.RequestId.H_PUT_REBORN_GENERAL, rq.rqData.seqNum, rq, true, sc, null);
	}
	#endregion

	#region 武将强化
	/// <summary>
	/// Returns -1 at the enhance cap. Otherwise it returns the growth cost of the next enhance
	/// level for the general's quality.
	/// </summary>
	public int GetCurNeedGrowthValue(General ge, GeneralFinalInfo generalInfo)
	{
		if (ge.enhanseTimes == MAX_ENHANCE_TIMES)
		{
			return -1;
		}
		return general_growth.GetInstance(ge.enhanseTimes + 1, generalInfo.quality).generl_gowth_need_value;
	}

	/// <summary>
	/// Looks up the next evolve row. Evolving is due exactly when the enhance count equals that
	/// row's required growth level. An enhance count above it throws a UnityException. At the
	/// evolve cap the out value is null and the result is false.
	/// </summary>
	public bool IsGeneralShouldEvolve(General ge, GeneralFinalInfo generalInfo, out general_evolve generalEvolve)
	{
		if (ge.evolveTimes == MAX_EVOLVE_TIMES)
		{
			generalEvolve = null;
			return false;
		}
		generalEvolve = general_evolve.GetInstance(ge.evolveTimes + 1, generalInfo.quality);
		int generalEvolveLevel = generalEvolve.generl_revolution_need_gowth_level;
		if (ge.enhanseTimes > generalEvolveLevel)
		{
			throw new UnityException("More enhance before evolvement. " + ge.name);
		}
		return ge.enhanseTimes == generalEvolveLevel;
	}

	/// <summary>
	/// Setting EnhanceAndEvolve makes the next OnRpGeneralInfo post GeneralEnhanceUpdated.
	/// EvolveGeneral does the same.
	/// </summary>
	public void EnhanceGeneral(string generalId)
	{
		RqGeneral rq = RequestVO.Create<RqGeneral>();
		rq.generalId = generalId;
		_requestState = RequestState.EnhanceAndEvolve;
		App.SocketMgr.SendProto(common.RequestId.H_PUT_ENHANCE_GENERAL, rq.rqData.seqNum, rq, true, null, null);
	}

	public void EvolveGeneral(string generalId)
	{
		RqGeneral rq = RequestVO.Create<RqGeneral>();
		rq.generalId = generalId;
		_requestState = RequestState.EnhanceAndEvolve;
		App.SocketMgr.SendProto(common.RequestId.H_PUT_ENVOLE_GENERAL, rq.rqData.seqNum, rq, true, null, null);
	}

	/// <summary>
	/// The request carries only the current city's id.
	/// </summary>
	public void EngageGeneral(string type)
    {
        RqCity rq = RequestVO.Create<RqCity>();
        rq.cityId = App.ProxyMgr.CityProxy.city.id;
        App.SocketMgr.SendProto(common.RequestId.H_ENGAGE_GENERAL, rq.rqData.seqNum, rq, true, null, null);
    }

	#endregion

	#region 武将升级
	/// <summary>
	/// Which request is waiting for a reply. The handlers use it to pick events and to decide
	/// whether to diff skills.
	/// </summary>
	private enum RequestState
	{
		None,
		Upgrading,
		SkillUpgrading,
		EnhanceAndEvolve
	}

	/// <summary>
	/// Records the general id before sending, so whichever handler receives the reply can compare
	/// that general's old and new skills.
	/// </summary>
	public void UpgradeGeneralUnit(string generalId, int times)
	{
		_requestState = RequestState.Upgrading;
		RqUpgradeGeneral rq = RequestVO.Create<RqUpgradeGeneral>();
		rq.generalId = generalId;
		rq.times = times;
		_currentUpgradingGeneralId = generalId;
		App.SocketMgr.SendProto(common.RequestId.H_UPGRADE_GENERAL, rq.rqData.seqNum, rq, true, null, null);
	}

	/// <summary>
	/// Each pair is a skill position mapped to a level value, copied into one GeneralSkillInfo in
	/// incrSkills.
	/// </summary>
	public void UpgradeGeneralSkill(string generalId, Dictionary<uint, uint> incrSkill)
	{
		_requestState = RequestState.SkillUpgrading;
		RqUpgradeGeneralSkill rq = RequestVO.Create<RqUpgradeGeneralSkill>();
		rq.generalId = generalId;
		foreach (var pair in incrSkill)
		{
			GeneralSkillInfo info = new GeneralSkillInfo();
			info.pos = pair.Key;
			info.level = pair.Value;
			rq.incrSkills.Add(info);
		}
		App.SocketMgr.SendProto(common.RequestId.H_PUT_UPGRADE_GENERAL_SKILL, rq.rqData.seqNum, rq, true, null, null);
	}

	/// <summary>
	/// Both callbacks are wrapped so a null callback is just not called. The response data itself
	/// arrives through the GENERAL_DETAIL listener.
	/// </summary>
	public void RequestSharedGeneralDetail(string generalID,
		SocketMgr.SuccessCallback successCallback = null,
		SocketMgr.SuccessCallback failCallback = null)
	{
		RqGeneralDetail rq = RequestVO.Create<RqGeneralDetail>();
		rq.detailId = generalID;
		App.SocketMgr.SendProto(common.RequestId.H_GET_GENERAL_DETAIL, rq.rqData.seqNum, rq, false,
			() =>
			{
				if (successCallback != null)
				{
					successCallback();
				}
			},
			() =>
			{
				if (failCallback != null)
				{
					failCallback();
				}
			});
	}
	/// <summary>
	/// Same wrapping as RequestSharedGeneralDetail, but the request is keyed by general id.
	/// </summary>
	public void RequestPlayerTopGeneralDetail(string generalID,
		SocketMgr.SuccessCallback successCallback = null,
		SocketMgr.SuccessCallback failCallback = null)
	{
		RqGeneralDetailByGeneralId rq = RequestVO.Create<RqGeneralDetailByGeneralId>();
		rq.generalId = generalID;
		App.SocketMgr.SendProto(common.RequestId.H_GET_GENERAL_DETAIL_BYGENERALID, rq.rqData.seqNum, rq, false,
			() =>
			{
				if (successCallback != null)
				{
					successCallback();
				}
			},
			() =>
			{
				if (failCallback != null)
				{
					failCallback();
				}
			});
	}

	/// <summary>
	/// One-shot read: returns the recorded positions and removes them, so a second call for the
	/// same id returns null until another level-up records more.
	/// </summary>
	public List<uint> GetUnlockedSkillsAndRemove(string generalId)
	{
		if (_newlyUnlockedSkills.ContainsKey(generalId))
		{
			var ret = _newlyUnlockedSkills[generalId];
			_newlyUnlockedSkills.Remove(generalId);
			return ret;
		}
		return null;
	}

	/// <summary>
	/// Clears the combo cache because combo results depend on the owned list. After an upgrade
	/// request it diffs the upgraded general's skills between the old and new lists. Otherwise it
	/// posts GeneralsReceived. In both cases it resets the state and rebuilds the upgrade flags.
	/// </summary>
	private void OnRpGeneralList(object vo)
	{
		RpGeneralList newGeneralList = vo as RpGeneralList;
		// 原武将列表。
		RpGeneralList oldGeneralList = _generalList;

		ClearComboCache();

		// The old list is kept in oldGeneralList before this replacement so the diff can still
		// read it.
		_generalList = newGeneralList;

		if (_requestState == RequestState.Upgrading)
		{
			// Find newly unlock skills
			General oldGeneral = oldGeneralList.generalList.Find(g => g.id == _currentUpgradingGeneralId);
			General newGeneral = _generalList.generalList.Find(g => g.id == _currentUpgradingGeneralId);
			foreach (var skillInfo in newGeneral.skillInfos)
			{
				var s = oldGeneral.skillInfos.Find(skl => skl.pos == skillInfo.pos);
				// A position counts when it is new or its level rose. Example: old skills {1:lv1},
				// new {1:lv2, 2:lv1} records positions 1 and 2.
				if (s == null || s.level < skillInfo.level)
				{
					// newly unlock or upgraded
					if (!_newlyUnlockedSkills.ContainsKey(oldGeneral.id))
					{
						_newlyUnlockedSkills.Add(oldGeneral.id, new List<uint>());
					}
					_newlyUnlockedSkills[oldGeneral.id].Add(skillInfo.pos);
				}
			}

			App.EventMgr.Post(EventId.GeneralUpgraded, null);
			App.EventMgr.Post(EventId.QuestsDataUpdated, null);

			_currentUpgradingGeneralId = null;
		}
		else
		{
			App.EventMgr.Post(EventId.GeneralsReceived, null);
		}
		_requestState = RequestState.None;

		RefreshGeneralUpgradeFlag();
	}

	/// <summary>
	/// Overwrites every list entry whose id matches the incoming general, then posts the event for
	/// the pending request type and rebuilds the flags.
	/// </summary>
	private void OnRpGeneralInfo(object vo)
	{
		RpGeneralInfo rp = vo as RpGeneralInfo;
		General oldGeneral = null;

		ClearComboCache();
		if (_generalList != null)
		{
			// Captured before the loop below overwrites the entry, so the Upgrading case can still
			// diff against the old skills.
			oldGeneral = _generalList.generalList.Find(g => g.id == _currentUpgradingGeneralId);

			for (int i = 0; i < _generalList.generalList.Count; ++i)
			{
				if (_generalList.generalList[i].id == rp.info.id)
				{
					_generalList.generalList[i] = rp.info;
				}
			}
		}

		switch (_requestState)
		{
			case RequestState.SkillUpgrading:
				App.EventMgr.Post(EventId.GeneralSkillUpgraded, null);
				App.EventMgr.Post(EventId.QuestsDataUpdated, null);
				break;
			case RequestState.Upgrading:
				General newGeneral = _generalList.generalList.Find(g => g.id == _currentUpgradingGeneralId);
				// If either lookup fails, nothing is recorded and _currentUpgradingGeneralId is
				// kept.
				if (oldGeneral != null && newGeneral != null)
				{
					foreach (var skillInfo in newGeneral.skillInfos)
					{
						var s = oldGeneral.skillInfos.Find(skl => skl.pos == skillInfo.pos);
						if (s == null || s.level < skillInfo.level)
						{
							// newly unlock or upgraded
							if (!_newlyUnlockedSkills.ContainsKey(oldGeneral.id))
							{
								_newlyUnlockedSkills.Add(oldGeneral.id, new List<uint>());
							}
							_newlyUnlockedSkills[oldGeneral.id].Add(skillInfo.pos);
						}
					}

					App.EventMgr.Post(EventId.GeneralUpgraded, null);
					App.EventMgr.Post(EventId.QuestsDataUpdated, null);

					_currentUpgradingGeneralId = null;
				}
				break;
			case RequestState.EnhanceAndEvolve:
				App.EventMgr.Post(EventId.GeneralEnhanceUpdated, null);
				break;
		}

		_requestState = RequestState.None;

		RefreshGeneralUpgradeFlag();
	}

	#endregion


	#region Network message handling

	public void RegisterNetworkHandlers()
	{
		// Pairs with UnRegisterNetworkHandlers, which DoDestroy calls.
		App.SocketMgr.AddListener(common.ResponseId.GENERAL_LIST, new Action<object>(OnRpGeneralList));
		App.SocketMgr.AddListener(common.ResponseId.GENERAL_INFO, new Action<object>(OnRpGeneralInfo));
		App.SocketMgr.AddListener(common.ResponseId.GENERAL_DETAIL, new Action<object>(OnGeneralDetailReceived));
	}

	public void UnRegisterNetworkHandlers()
	{
		App.SocketMgr.RmListener(common.ResponseId.GENERAL_LIST, new Action<object>(OnRpGeneralList));
		App.SocketMgr.RmListener(common.ResponseId.GENERAL_INFO, new Action<object>(OnRpGeneralInfo));
		App.SocketMgr.RmListener(common.ResponseId.GENERAL_DETAIL, new Action<object>(OnGeneralDetailReceived));
	}

	/// <summary>
	/// Non-empty detailId goes to general_detail_dic_, empty goes to the top-general cache keyed by
	/// general id. Both use Dictionary.Add, so each key is expected only once per cache.
	/// </summary>
	private void OnGeneralDetailReceived(object rp)
	{
		RpGeneralDetail detailRP = rp as RpGeneralDetail;
		if (detailRP != null)
		{
			string rpID = detailRP.detailId;

			if (!String.IsNullOrEmpty(rpID))
			{
				general_detail_dic_.Add(rpID, detailRP);
			}
			else
			{
				top5_general_detail_dic_.Add(detailRP.general.id, detailRP);
			}
			App.EventMgr.Post(EventId.GeneralDetailReceived, null);
		}
	}

	#endregion

	#region 我拥有的武将和新武将


	/// <summary>
	/// 记录已拥有的武将。
	/// </summary>
	/// <param name="generalId"></param>
	public void AddOwnedGenerals(string generalId)
	{
		if (!general_wrapper_dic.ContainsKey(generalId))
		{
			general_wrapper_dic.Add(generalId, generalId);
		}
	}

	/// <summary>
	/// On first use with an empty set, the locally stored ids are loaded. A general counts as new
	/// when its id is not in the set.
	/// </summary>
	public bool IsNew(string generalId)
	{
		if (general_wrapper_dic.Count == 0)
		{
			//将Wrapper载入本地存储的将领Wrapper到内存中。
			Dictionary<string, string> mirror = DBWrapper.menory_mirror;
			foreach (var v in mirror.Values)
			{
				general_wrapper_dic.Add(v, v);
			}
		}
		return !general_wrapper_dic.ContainsKey(generalId);


	}

	private SimpleKeyValueDBWrapper dbWrapper;

	/// <summary>
	/// Created lazily, specific to the player's id and realm. The player must already be loaded
	/// when it is first read.
	/// </summary>
	private SimpleKeyValueDBWrapper DBWrapper
	{
		get
		{
			if (dbWrapper == null)
			{

				PlayerProxy playerProxy = App.ProxyMgr.PlayerProxy;
				dbWrapper = SimpleKeyValueDBWrapper.CreateSpecific("message", playerProxy.player.id, playerProxy.player.realmId.ToString());
			}
			return dbWrapper;
		}
	}


	/// <summary>
	/// 在取得武将列表时更新武将Wrapper
	/// </summary>
	public void UpdateGenerals()
	{
		for (int i = 0; i < _generalList.generalList.Count; i++)
		{
			General general = _generalList.generalList[i];
			if (!general_wrapper_dic.ContainsKey(general.id))
			{
				general_wrapper_dic.Add(general.id, general.id);
			}
		}
	}

	/// <summary>
	/// 保存武将Wrapper 到本地
	/// </summary>
	public void SaveGeneralWrapper()
	{
		//将内存中可能新增的武将Wrapper保存到本地
		if (dbWrapper != null)
		{
			foreach (string v in general_wrapper_dic.Values)
			{
				if (!DBWrapper.Contains(v))
				{
					DBWrapper.Add(v, v);
				}
			}
		}
	}

	#endregion
	#region 静态方法
	/// <summary>
	/// Builds a General from a battle unit group: name, level, evolve and enhance counts,
	/// leadership and skills.
	/// </summary>
	public static General CreateGeneralByUnitGroupInfo(UnitGroupInfo groupInfo)
	{
		General general = new General();
		general.name = groupInfo.hero_name;
		general.level = groupInfo.hero_level;
		general.evolveTimes = (int)groupInfo.hero_evolve;
		general.enhanseTimes = (int)groupInfo.hero_enhance;
		general.finalLeaderShip = groupInfo.finalLeaderShip;
		general.skillInfos.AddRange(groupInfo.skillInfos);
		return general;
	}
	/// <summary>
	/// Level 1 and the given name. Every other field keeps its default.
	/// </summary>
	public static General CreateOriginalGeneral(string generalName)
	{
		return new General() { level = 1, name = generalName };
	}

	#endregion

	#region 武将combo
	/// <summary>
	/// _combCache maps a general name to its combos, and _combCacheInfo maps a combo id to its
	/// evaluated info. Both are cleared whenever the list or a general changes.
	/// </summary>
	private Dictionary<string, List<GeneralCombInfo>> _combCache = new Dictionary<string, List<GeneralCombInfo>>();
	private Dictionary<int, GeneralCombInfo> _combCacheInfo = new Dictionary<int, GeneralCombInfo>();

	private void ClearComboCache()
	{
		_combCache.Clear();
		_combCacheInfo.Clear();
	}

	/// <summary>
	/// Evaluates one combo row. It records which required generals are present, sums their levels
	/// and evolve counts, and splits the row's effects into active and inactive.
	/// </summary>
	public class GeneralCombInfo
	{
		public general_combo gds;
		public List<GeneralComboEffect> activeEffect;
		public List<GeneralComboEffect> inactiveEffect;
		public List<string> had_generals = null;
		public int all_general_level = -1;
		public int all_general_star = -1;

		public GeneralCombInfo(general_combo gds, List<General> squardGenerals = null)
		{
			// A null row leaves every field at its initializer, so IsOK would then dereference a
			// null gds.
			if (gds == null)
			{
				return;
			}
			this.gds = gds;
			activeEffect = new List<GeneralComboEffect>();
			inactiveEffect = new List<GeneralComboEffect>();
			had_generals = new List<string>();
			for (int i = 0; i < this.gds.composition_general_condition.Count; i++)
			{
				string general_name = this.gds.composition_general_condition[i];
				// With a squad, membership is checked against the squad. Otherwise it is checked
				// against the whole owned list.
				if (squardGenerals != null)
				{
					if (squardGenerals.Exists(g => g.name == general_name))
					{
						had_generals.Add(general_name);
					}
				}
				else
				{
					if (App.ProxyMgr.GeneralProxy.GeneralList.generalList.Exists(g => g.name == general_name))
					{
						had_generals.Add(general_name);
					}
				}
			}
			bool allHad = had_generals.Count == this.gds.composition_general_condition.Count;
			// Always true at construction, because both fields start at -1.
			if (all_general_star < 0 || all_general_level < 0)
			{
				all_general_star = 0;
				all_general_level = 0;
				for (int i = 0; i < had_generals.Count; i++)
				{
					// Levels and stars are always read from the owned list by name, even when a
					// squad was given.
					General g = App.ProxyMgr.GeneralProxy.GetGeneralByName(had_generals[i]);
					if (g == null)
					{
						continue;
					}
					all_general_level += g.level;
					all_general_star += g.evolveTimes;
				}
			}
			// With any required general missing, every effect is inactive. Otherwise AllLevel
			// compares the summed levels and AllStar the summed evolve counts. Example: levels 30
			// and 40 sum to 70, which meets a need of 60. Effects of any other type go to neither
			// list.
			for (int i = 0; i < this.gds.composition_effect_condition.Length; i++)
			{
				general_combo.composed_composition_effect_condition effect_condition = this.gds.composition_effect_condition[i];
				if (allHad)
				{
					if (effect_condition.condition_type == (int)GeneralComboConditionType.AllLevel)
					{
						if (all_general_level >= effect_condition.condition_need)
						{
							activeEffect.Add(new GeneralComboEffect(effect_condition));
						}
						else
						{
							inactiveEffect.Add(new GeneralComboEffect(effect_condition));
						}
					}
					else if (effect_condition.condition_type == (int)GeneralComboConditionType.AllStar)
					{
						if (all_general_star >= effect_condition.condition_need)
						{
							activeEffect.Add(new GeneralComboEffect(effect_condition));
						}
						else
						{
							inactiveEffect.Add(new GeneralComboEffect(effect_condition));
						}
					}
				}
				else
				{
					inactiveEffect.Add(new GeneralComboEffect(effect_condition));
				}
			}
		}
		/// <summary>
		/// True once every required general name has been found.
		/// </summary>
		public bool IsOK
		{
			get
			{
				if (had_generals != null && had_generals.Count >= gds.composition_general_condition.Count)
				{
					return true;
				}
				return false;
			}
		}
	}
	public class GeneralComboEffect
	{
		public int cond_type;//条件类型
		public int need_condition;//需要的条件（数量）
		public List<int> buffIds;
		/// <summary>
		/// condition_effect is a '#'-separated list of integer buff ids, for example "101#102"
		/// becomes [101, 102]. Convert.ToInt32 throws on a non-numeric part.
		/// </summary>
		public GeneralComboEffect(general_combo.composed_composition_effect_condition condition)
		{
			if (condition != null)
			{
				if (buffIds == null)
				{
					buffIds = new List<int>();
				}
				else
				{
					buffIds.Clear();
				}
				this.cond_type = condition.condition_type;
				this.need_condition = condition.condition_need;
				string[] condtionIds = condition.condition_effect.Split('#');
				for (int i = 0; i < condtionIds.Length; i++)
				{
					buffIds.Add(Convert.ToInt32(condtionIds[i]));
				}
			}
		}
	}
	public enum GeneralComboConditionType
	{
		AllLevel = 1,
		AllStar = 2,
	}

	/// <summary>
	/// A cache hit returns a new list holding the same GeneralCombInfo objects. Infos are shared by
	/// combo id across general names until the cache is cleared.
	/// </summary>
	public List<GeneralCombInfo> GetGeneralComboByName(string generalName)
	{
		List<GeneralCombInfo> ret = new List<GeneralCombInfo>();
		if (_combCache.ContainsKey(generalName))
		{
			ret.AddRange(_combCache[generalName]);
			return ret;
		}
		List<general_combo> gds_list = general_combo.Find((g) => { return g.composition_general_condition.Contains(generalName); });
		List<GeneralCombInfo> _oneCache = new List<GeneralCombInfo>();
		for (int i = 0; i < gds_list.Count; i++)
		{
			general_combo gds = gds_list[i];
			if (_combCacheInfo.ContainsKey(gds.general_combo_id))
			{
				ret.Add(_combCacheInfo[gds.general_combo_id]);
				_oneCache.Add(_combCacheInfo[gds.general_combo_id]);
			}
			else
			{
				GeneralCombInfo newone = new GeneralCombInfo(gds);
				_combCacheInfo[gds.general_combo_id] = newone;
				ret.Add(newone);
				_oneCache.Add(newone);
			}
		}
		_combCache[generalName] = _oneCache;
		return ret;
	}
	/// <summary>
	/// 获取当前阵容可用的combo
	/// </summary>
	/// <returns></returns>
	public List<GeneralCombInfo> GetComboInfoBySquardGnerals(List<General> generals)
	{
		if (generals == null)
		{
			return new List<GeneralCombInfo>();
		}
		List<general_combo> gds_list = general_combo.Find((g) =>
		{
			for (int i = 0; i < generals.Count; i++)
			{
				string gname = generals[i].name;
				if (g.composition_general_condition.Contains(gname))
				{
					return true;
				}
			}
			return false;
		});
		if (gds_list == null)
		{
			return new List<GeneralCombInfo>();
		}
		List<GeneralCombInfo> ret = new List<GeneralCombInfo>();
		List<int> combIds = new List<int>();
		for (int i = 0; i < gds_list.Count; i++)
		{
			GeneralCombInfo newInfo = new GeneralCombInfo(gds_list[i], generals);
			if (newInfo.IsOK)//combo条件武将都在当前阵容中
			{
				if (!combIds.Contains(newInfo.gds.general_combo_id))
				{
					ret.Add(newInfo);
					combIds.Add(newInfo.gds.general_combo_id);
				}

			}
		}
		return ret;
	}
	#endregion
}
