/*
 * Holds the VIP level table, one row per level, parsed from string arrays and stored in a static
 * dictionary keyed by the level written as text. Each row mixes int, float, string and bool
 * columns with a list of reward entries. Initialize loads the rows once. GetInstance returns null
 * until then and throws on an unknown level, while HasInstance, AddInstance, Find and GetCount use
 * the dictionary directly.
 */
namespace GDSKit
{
	using System;
	using System.Text;
	using System.Collections.Generic;
	using UnityEngine;

	public sealed class vip
	{
		public class composed_vip_reward_content
		{
			public int reward_type;
			public string reward_name;
			public int item_quantity;
		}
		public int vip_level;
		public string vip_icon;
		public int need_recharge_gold;
		public composed_vip_reward_content[] vip_reward_content;
		public int buy_stamina_times;
		public int buy_game_level_extraneous_income_times;
		public int mystery_shop_refresh_time;
		public int buy_skillpoint_time;
		public int attack_super_pve_buy_times;
		public int attack_super_pve_total_times;
		public string vip_dailyquest_auto_legendary;
		public string vip_gacha;
		public string vip_exchange_glory;
		public int daily_rewards_sweep_ticket;
		public int tap_time_increase;
		public int buy_arena_times;
		public float food_production_speed;
		public float wood_production_speed;
		public float silver_production_speed;
		public float construction_speed;
		public float march_speed;
		public int free_time;
		public int help_times;
		public int skill_count_limit;
		public float troop_attack;
		public float troop_defense;
		public float game_level_extraneous_income_buff;
		public bool vip_super_pve_sweep_open;

		/// <summary>
		/// Level 5 is stored under "5", so duplicate levels in the loaded data make Initialize
		/// throw.
		/// </summary>
		private static Dictionary<string, vip> _dict_ = new Dictionary<string, vip>();

		private static bool _isInited_ = false;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_) {
				return;
			}

			// Rows are added in data order. An exception from a bad row stops the load with
			// _isInited_ still false, so a later call parses every row again and then throws on
			// the first key that was already added.
			foreach (string[] objArr in data) {	
				vip obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				_dict_.Add(key, obj);
			}

			_isInited_ = true;
		}
			

		/// <summary>
		/// Reads columns 0 to 27 in fixed order, so each row needs at least 28 fields.
		/// </summary>
		private static vip CreateInstance(string[] objArr)
		{
			vip instance = new vip();
			instance.vip_level=CSVParser.GetAsInt(objArr[0]);
			instance.vip_icon=string.Intern(CSVParser.GetAsString(objArr[1]));
			instance.need_recharge_gold=CSVParser.GetAsInt(objArr[2]);
			// Column 3 is a struct list. Each entry splits into reward type, reward name and
			// quantity, in that order, and needs at least three fields.
			string[] metaArr_vip_reward_content = CSVParser.GetAsStructArray(objArr[3]);
			instance.vip_reward_content = new composed_vip_reward_content[metaArr_vip_reward_content.Length];
			for(int i=0; i < metaArr_vip_reward_content.Length ; ++i) {
				composed_vip_reward_content val = new composed_vip_reward_content();
				string[] tmp_arr = CSVParser.GetAsMetaArray(metaArr_vip_reward_content[i]);
				val.reward_type=CSVParser.GetAsInt(tmp_arr[0]);
				val.reward_name=string.Intern(CSVParser.GetAsString(tmp_arr[1]));
				val.item_quantity=CSVParser.GetAsInt(tmp_arr[2]);
				instance.vip_reward_content[i] = val;
			}
			instance.buy_stamina_times=CSVParser.GetAsInt(objArr[4]);
			instance.buy_game_level_extraneous_income_times=CSVParser.GetAsInt(objArr[5]);
			instance.mystery_shop_refresh_time=CSVParser.GetAsInt(objArr[6]);
			instance.buy_skillpoint_time=CSVParser.GetAsInt(objArr[7]);
			instance.attack_super_pve_buy_times=CSVParser.GetAsInt(objArr[8]);
			instance.attack_super_pve_total_times=CSVParser.GetAsInt(objArr[9]);
			// These text columns are interned like every other string field, so equal values
			// across rows share one string object.
			instance.vip_dailyquest_auto_legendary=string.Intern(CSVParser.GetAsString(objArr[10]));
			instance.vip_gacha=string.Intern(CSVParser.GetAsString(objArr[11]));
			instance.vip_exchange_glory=string.Intern(CSVParser.GetAsString(objArr[12]));
			instance.daily_rewards_sweep_ticket=CSVParser.GetAsInt(objArr[13]);
			instance.tap_time_increase=CSVParser.GetAsInt(objArr[14]);
			instance.buy_arena_times=CSVParser.GetAsInt(objArr[15]);
			instance.food_production_speed=CSVParser.GetAsFloat(objArr[16]);
			instance.wood_production_speed=CSVParser.GetAsFloat(objArr[17]);
			instance.silver_production_speed=CSVParser.GetAsFloat(objArr[18]);
			instance.construction_speed=CSVParser.GetAsFloat(objArr[19]);
			instance.march_speed=CSVParser.GetAsFloat(objArr[20]);
			instance.free_time=CSVParser.GetAsInt(objArr[21]);
			instance.help_times=CSVParser.GetAsInt(objArr[22]);
			instance.skill_count_limit=CSVParser.GetAsInt(objArr[23]);
			instance.troop_attack=CSVParser.GetAsFloat(objArr[24]);
			instance.troop_defense=CSVParser.GetAsFloat(objArr[25]);
			instance.game_level_extraneous_income_buff=CSVParser.GetAsFloat(objArr[26]);
			// The last column is the only boolean in the row and is parsed by GetAsBool.
			instance.vip_super_pve_sweep_open=CSVParser.GetAsBool(objArr[27]);
			return instance;
		}

		//根据索引获取Key
		private string GetKeyInDict()
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(vip_level);
			string key = keyBuilder.ToString();
			return key;
		}

		//根据过滤器来查找实例
		public delegate bool vipFilter(vip obj);

		/// <summary>
		/// Returns a fresh list on each call. Changing the list does not change the table, but its
		/// elements are the stored row objects themselves.
		/// </summary>
		public static List<vip> Find(vipFilter filter)
		{
			List<vip> tmpList = new List<vip>();
			foreach (KeyValuePair<string, vip> pair in _dict_) {
				if (filter(pair.Value)) {
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}
			
		//根据索引来查找实例
		public static bool HasInstance(int vip_level)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(vip_level);
			string searchKey = keyBuilder.ToString();
			return _dict_.ContainsKey(searchKey);
		}

		//添加实例
		public static void AddInstance(vip obj)
		{
			// The first row stored for a level wins; a duplicate only logs a warning.
			string key = obj.GetKeyInDict();
			if (_dict_.ContainsKey(key)) {
				Debug.LogWarning("在名为vip" + "的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}

		//根据索引来查找实例
		public static vip GetInstance(int vip_level)
		{
			// Null means the table is not loaded yet. After loading, an unknown level throws an
			// Exception whose message names the table and the key.
			if (_isInited_ == false) {
				return null;
			}
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(vip_level);
			string searchKey = keyBuilder.ToString();
			vip instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance)) {
				throw new Exception("在名为vip" + "的GDS文件中没有发现key : " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
