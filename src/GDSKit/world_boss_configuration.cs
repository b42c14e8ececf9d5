/*
 * Holds world boss configurations in a static dictionary keyed by world_boss_id. Each row is
 * parsed from a string array of 21 columns that cover names and icons, five integer reward lists,
 * an alliance gift name, a squad list and a positions list. Initialize loads the rows once.
 * GetInstance returns null until then and throws on an unknown id, while AddInstance, HasInstance,
 * Find and GetCount work on the dictionary at any time.
 */
namespace GDSKit
{
	using System;
	using System.Text;
	using System.Collections.Generic;
	using UnityEngine;

	public sealed class world_boss_configuration
	{
		public class composed_squad
		{
			public string general_name;
			public int general_level;
			public string pvetroop_name;
			public int pvetroop_quantity;
		}
		/// <summary>
		/// Only this field forms the key. The server level and boss level are not part of it, so
		/// two rows that share an id make Initialize throw even when their levels differ.
		/// </summary>
		public int world_boss_id;
		public int world_boss_server_level;
		public int world_boss_level;
		public string world_boss_name;
		public string model_name;
		public string damage_reward_display_icon1;
		public string damage_reward_display_icon2;
		public string damage_reward_display_icon3;
		public string damage_reward_display_icon4;
		public string kill_reward_display_icon1;
		public string kill_reward_display_icon2;
		public string kill_reward_display_icon3;
		public string kill_reward_display_icon4;
		/// <summary>
		/// Each list is created here, and CreateInstance only appends to it.
		/// </summary>
		public List<int> damage_reward_a = new List<int>();
		public List<int> damage_reward_b = new List<int>();
		public List<int> damage_reward_c = new List<int>();
		public List<int> damage_reward_d = new List<int>();
		public List<int> kill_reward = new List<int>();
		public string kill_reward_alliance_gift;
		public composed_squad[] squad;
		public List<int> positions = new List<int>();

		/// <summary>
		/// Boss id 7 is stored under "7"; HasInstance and GetInstance format their argument the
		/// same way.
		/// </summary>
		private static Dictionary<string, world_boss_configuration> _dict_ = new Dictionary<string, world_boss_configuration>();

		private static bool _isInited_ = false;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_) {
				return;
			}

			foreach (string[] objArr in data) {	
				world_boss_configuration obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				_dict_.Add(key, obj);
			}

			_isInited_ = true;
		}
			

		/// <summary>
		/// Columns 0 to 20 are read by position, so a row needs at least 21 fields.
		/// </summary>
		private static world_boss_configuration CreateInstance(string[] objArr)
		{
			world_boss_configuration instance = new world_boss_configuration();
			instance.world_boss_id=CSVParser.GetAsInt(objArr[0]);
			instance.world_boss_server_level=CSVParser.GetAsInt(objArr[1]);
			instance.world_boss_level=CSVParser.GetAsInt(objArr[2]);
			instance.world_boss_name=string.Intern(CSVParser.GetAsString(objArr[3]));
			instance.model_name=string.Intern(CSVParser.GetAsString(objArr[4]));
			// Columns 5 to 12 are eight separate interned strings: four damage reward icons, then
			// four kill reward icons.
			instance.damage_reward_display_icon1=string.Intern(CSVParser.GetAsString(objArr[5]));
			instance.damage_reward_display_icon2=string.Intern(CSVParser.GetAsString(objArr[6]));
			instance.damage_reward_display_icon3=string.Intern(CSVParser.GetAsString(objArr[7]));
			instance.damage_reward_display_icon4=string.Intern(CSVParser.GetAsString(objArr[8]));
			instance.kill_reward_display_icon1=string.Intern(CSVParser.GetAsString(objArr[9]));
			instance.kill_reward_display_icon2=string.Intern(CSVParser.GetAsString(objArr[10]));
			instance.kill_reward_display_icon3=string.Intern(CSVParser.GetAsString(objArr[11]));
			instance.kill_reward_display_icon4=string.Intern(CSVParser.GetAsString(objArr[12]));
			// Columns 13 to 17 are flat meta arrays; every element becomes an int and is appended
			// in column order.
			string[] metaArr_damage_reward_a = CSVParser.GetAsMetaArray(objArr[13]);
			foreach (string meta in metaArr_damage_reward_a) {
				instance.damage_reward_a.Add(CSVParser.GetAsInt(meta));
			}
			string[] metaArr_damage_reward_b = CSVParser.GetAsMetaArray(objArr[14]);
			foreach (string meta in metaArr_damage_reward_b) {
				instance.damage_reward_b.Add(CSVParser.GetAsInt(meta));
			}
			string[] metaArr_damage_reward_c = CSVParser.GetAsMetaArray(objArr[15]);
			foreach (string meta in metaArr_damage_reward_c) {
				instance.damage_reward_c.Add(CSVParser.GetAsInt(meta));
			}
			string[] metaArr_damage_reward_d = CSVParser.GetAsMetaArray(objArr[16]);
			foreach (string meta in metaArr_damage_reward_d) {
				instance.damage_reward_d.Add(CSVParser.GetAsInt(meta));
			}
			string[] metaArr_kill_reward = CSVParser.GetAsMetaArray(objArr[17]);
			foreach (string meta in metaArr_kill_reward) {
				instance.kill_reward.Add(CSVParser.GetAsInt(meta));
			}
			instance.kill_reward_alliance_gift=string.Intern(CSVParser.GetAsString(objArr[18]));
			// Column 19 splits into squad entries of at least four fields each: general name,
			// general level, troop name and quantity.
			string[] metaArr_squad = CSVParser.GetAsStructArray(objArr[19]);
			instance.squad = new composed_squad[metaArr_squad.Length];
			for(int i=0; i < metaArr_squad.Length ; ++i) {
				composed_squad val = new composed_squad();
				string[] tmp_arr = CSVParser.GetAsMetaArray(metaArr_squad[i]);
				val.general_name=string.Intern(CSVParser.GetAsString(tmp_arr[0]));
				val.general_level=CSVParser.GetAsInt(tmp_arr[1]);
				val.pvetroop_name=string.Intern(CSVParser.GetAsString(tmp_arr[2]));
				val.pvetroop_quantity=CSVParser.GetAsInt(tmp_arr[3]);
				instance.squad[i] = val;
			}
			// Column 20, the last one, fills positions the same way the reward lists are filled.
			string[] metaArr_positions = CSVParser.GetAsMetaArray(objArr[20]);
			foreach (string meta in metaArr_positions) {
				instance.positions.Add(CSVParser.GetAsInt(meta));
			}
			return instance;
		}

		//根据索引获取Key
		private string GetKeyInDict()
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(world_boss_id);
			string key = keyBuilder.ToString();
			return key;
		}

		//根据过滤器来查找实例
		public delegate bool world_boss_configurationFilter(world_boss_configuration obj);

		/// <summary>
		/// Tests every row with the filter and collects the matches into a new list, in dictionary
		/// enumeration order.
		/// </summary>
		public static List<world_boss_configuration> Find(world_boss_configurationFilter filter)
		{
			List<world_boss_configuration> tmpList = new List<world_boss_configuration>();
			foreach (KeyValuePair<string, world_boss_configuration> pair in _dict_) {
				if (filter(pair.Value)) {
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}
			
		//根据索引来查找实例
		public static bool HasInstance(int world_boss_id)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(world_boss_id);
			string searchKey = keyBuilder.ToString();
			return _dict_.ContainsKey(searchKey);
		}

		//添加实例
		public static void AddInstance(world_boss_configuration obj)
		{
			// A duplicate id keeps the stored row and only logs a warning.
			string key = obj.GetKeyInDict();
			if (_dict_.ContainsKey(key)) {
				Debug.LogWarning("在名为world_boss_configuration" + "的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}

		//根据索引来查找实例
		public static world_boss_configuration GetInstance(int world_boss_id)
		{
			// Null means the table is not loaded yet; after loading, a missing id throws instead.
			if (_isInited_ == false) {
				return null;
			}
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(world_boss_id);
			string searchKey = keyBuilder.ToString();
			world_boss_configuration instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance)) {
				throw new Exception("在名为world_boss_configuration" + "的GDS文件中没有发现key : " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
