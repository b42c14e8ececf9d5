/*
 * Supplies VIP data from the vip configuration table. It maps experience to a level by walking
 * each level's recharge threshold, and returns the config row for a level or an experience value,
 * with a synthesized row for level 0. It also builds the per-level property list by reflecting
 * over the vip fields. DoInit must run before anything reads VipZeroGdsInfo.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

public class VIPProxy : Proxy 
{
	public enum VIPPropType
	{
		/// <summary>
		/// 浮点值,保留两位小数
		/// </summary>
		Percentage,
		Value,
		Unlock
	}
	
	public class VIPPropertyVO
	{
		public VIPPropType propType;
		public string keyName;
		public float percentVal;
		public float intVal;
		public bool boolVal;
		public bool isNewProperty; //新的
		public int configOrder;
		
		//增益大于零或解锁为true 的才显示它 
		public bool Visible ()
		{
			if (this.propType == VIPPropType.Unlock)
			{
				return this.boolVal;
			}
			else if (this.propType == VIPPropType.Percentage)
			{
				return this.percentVal > 0;
			}
			else if (this.propType == VIPPropType.Value)
			{
				return this.intVal > 0;
			}
			
			return false;
		}
	}

    /// <summary>
    /// Level cap used by every threshold walk below.
    /// </summary>
    public int MaxVIPLevel { get { return 12; } }
    public int SweepVIPLevel { get { return 0; } }
	
	public const int FREE_TIME_BASE = 300;//min 基本免费时间 行军 收割

	//vip.0
	private GDSKit.vip _vipZeroGdsInfo = null;

	public GDSKit.vip VipZeroGdsInfo { get { return _vipZeroGdsInfo; } }

	public override void DoInit ()
	{
		// Level 0 has no config row here, so a row is built with only these two fields set; all
		// other fields keep their defaults.
		_vipZeroGdsInfo = new GDSKit.vip();
		_vipZeroGdsInfo.buy_stamina_times = 1;
		_vipZeroGdsInfo.attack_super_pve_total_times = getTotalTimes();
		
	}

	private int getTotalTimes ()
	{
		// Falls back to 8 when the parameter row is absent.
		if (GDSKit.parameter.HasInstance("vip0_player_attack_super_pve_times"))
			return Convert.ToInt32(GDSKit.parameter.GetInstance("vip0_player_attack_super_pve_times").parameter_value);
		else 
			return 8;

	}
	
	public override void DoDestroy ()
	{
}

	private void FillVipPropertyVo (VIPPropertyVO propVO, FieldInfo field, GDSKit.vip vipGds)
	{
		// Maps the field's type to a property type. A field of any other type leaves the VO's type
		// and values unchanged and only sets keyName.
		if (field.FieldType == typeof(int))
		{
			propVO.propType = VIPPropType.Value;
			propVO.intVal = (int)field.GetValue(vipGds);
		}
		else if (field.FieldType == typeof(float))
		{
			propVO.propType = VIPPropType.Percentage;
			propVO.percentVal = (float)field.GetValue(vipGds);
		}
		else if (field.FieldType == typeof(string))
		{
			propVO.propType = VIPPropType.Unlock;
			// A string that doesn't parse as a boolean gives false.
			bool.TryParse((string)field.GetValue(vipGds), out propVO.boolVal);
		}
		else if (field.FieldType == typeof(bool))
		{
			propVO.propType = VIPPropType.Unlock;
			propVO.boolVal = (bool)field.GetValue(vipGds);
		}
		
		propVO.keyName = field.Name;
	}
	
	public List<VIPPropertyVO> GetVIPProps (int level)
	{
		//获得 上一个Vip 等级GDS数据的 propVo
		GDSKit.vip lastVipGds = null;
		VIPPropertyVO lastGdsPropVO = null;
		// Without a config row for the previous level, every property stays not-new.
		if (GDSKit.vip.HasInstance (level-1))
		{
			lastVipGds = GDSKit.vip.GetInstance(level - 1); 
			lastGdsPropVO = new VIPPropertyVO();
		}
		
		//获得 当前Vip 等级GDS数据的 propVo
		GDSKit.vip vipGds = GDSKit.vip.GetInstance(level);
		Type gdsType = typeof(GDSKit.vip);
		List<VIPPropertyVO> propVos = new List<VIPPropertyVO>();
		
		//其中的这些值不从这里显示
		HashSet<string> excludeProps = new HashSet<string>
		{
			"vip_level", 
			"vip_icon", 
			"need_recharge_gold", 
			"vip_reward_content",
			"buy_stamina_times"
		};
		
		int i = 0;
		// configOrder counts from 1 in the order GetFields returns, skipping excluded fields.
		foreach (FieldInfo field in gdsType.GetFields())
		{
			if (excludeProps.Contains(field.Name))
				continue;
			
			VIPPropertyVO propVo = new VIPPropertyVO();
			
			FillVipPropertyVo(propVo, field, vipGds);
			
			if (lastVipGds != null)
			{
				FillVipPropertyVo(lastGdsPropVO, field, lastVipGds);
				// A property is new when the previous level would not have shown it.
				propVo.isNewProperty = !lastGdsPropVO.Visible();
			}
			
			propVo.configOrder = ++i;
			propVos.Add(propVo);
		}
		
		// New properties sort first, and within each group the order follows configOrder.
		propVos.Sort((x, y) => {
			
			if (y.isNewProperty == true && x.isNewProperty == false)
			{
				return 1;
			}
			else if (x.isNewProperty == true && y.isNewProperty == false)
			{
				return -1;
			}
			
			return x.configOrder.CompareTo(y.configOrder);
		});
		return propVos;
	}


	// Return current VIP level
	public int VIPLevel()
	{
		return VIPLevel(App.ProxyMgr.PlayerProxy.player.vipExperience);
	}

	public GDSKit.vip CurrentLevelGDS()
	{
		int level = VIPLevel ();
		// Level 0 uses the synthesized row.
		return level > 0 ?  GDSKit.vip.GetInstance (VIPLevel ()) : VipZeroGdsInfo ; 
	}
	
	// Return VIP level used to current experience
	public int VIPLevel(ulong curExp)
	{
		int level = 0;
		GDSKit.vip vipGds = null;

		// Example with thresholds 100 for level 1 and 500 for level 2: experience 300 passes 100
		// to reach level 1, fails 500 and returns 1, while experience 50 returns 0.
		ulong fRechargeGold = (ulong)GDSKit.vip.GetInstance (1).need_recharge_gold;

		while (level < MaxVIPLevel && curExp >= fRechargeGold)
		{
			level ++;
            // Stops at the cap without reading a row above MaxVIPLevel.
            if (level == MaxVIPLevel) // 到最高level vip  不用循环继续判断了
                break;
            vipGds = GDSKit.vip.GetInstance(level + 1);
            fRechargeGold = (ulong)vipGds.need_recharge_gold;
		}
		
		return level;
	}
	
	// Return current experience. No more than the highest experience of current VIP level
	public ulong CurrentExp(ulong curExp)
	{
		int level = 0;
		GDSKit.vip vipGds = null;
		ulong rechargeGold = 0;

		// Returns curExp unchanged unless it exceeds every threshold up to MaxVIPLevel, in which
		// case it becomes the top level's threshold. Experience 0 returns 0 at once.
		while (level <= MaxVIPLevel && curExp > rechargeGold)
		{
			level ++;
			if (level > MaxVIPLevel)
			{
				curExp = (ulong)GDSKit.vip.GetInstance(MaxVIPLevel).need_recharge_gold;
				break;
			}
			else
				vipGds = GDSKit.vip.GetInstance(level);

			rechargeGold = (ulong)vipGds.need_recharge_gold;
		}
		
		return curExp;
	}
	
	// Depend on the player's experience return corresponding GDSKit.vip
	public GDSKit.vip GetGds(ulong curExp)
	{
		int level = VIPLevel(curExp);
		if (level == 0)
		{
			return VipZeroGdsInfo;
		}
		return GDSKit.vip.GetInstance(level);
	}

    public GDSKit.vip GetGds(int vipLevel)
    {
        if (vipLevel == 0)
        {
            return VipZeroGdsInfo;
        }
        return GDSKit.vip.GetInstance(vipLevel);
    }
	
	public int GetJobFreeTime()
	{
		// The level-0 row never sets free_time, so at level 0 this adds that field's default.
		return (VIPProxy.FREE_TIME_BASE + this.CurrentLevelGDS().free_time);
	}
}
