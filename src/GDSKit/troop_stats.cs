/*
 * Holds the troop stat table as a static dictionary of rows. Each row is built from one string
 * array of parsed CSV fields and keyed by troop name and level joined with a caret. Initialize
 * fills the table once from the full data list, and AddInstance can add rows later. GetInstance,
 * HasInstance, Find and GetCount read the table; GetInstance answers null until Initialize has
 * run, while the others work on whatever the dictionary holds.
 */
namespace GDSKit
{
	using System;
	using System.Text;
	using System.Collections.Generic;
	using UnityEngine;

	public sealed class troop_stats
	{
		public string troop_name;
		public int troop_level;
		public int txt_attack;
		public int txt_defense;
		public int txt_life;
		public int txt_attackspeed;
		public int txt_range;
		public float txt_troop_hit_rate;
		public float txt_troop_dodge_rate;
		public float txt_troop_crit_rate;
		public int txt_troop_impale;
		public int txt_movespeed;
		public int graph_1;
		public int graph_2;
		public int graph_3;
		public int graph_4;
		public int graph_5;
		public int graph_6;
		public int txt_load;
		public int need_food;
		public int need_wood;
		public int need_silver;
		public int need_time;
		public int need_ruby;
		public composed_need_building[] need_building;
		public composed_need_research[] need_research;
		public class composed_need_building
		{
			public string name;
			public int lv;
		}
		public class composed_need_research
		{
			public string name;
			public int lv;
		}

		/// <summary>
		/// Keys come from GetKeyInDict, so a level 3 troop named archer is stored under "archer^3";
		/// the lookups rebuild the same string from their arguments.
		/// </summary>
		private static Dictionary<string, troop_stats> _dict_ = new Dictionary<string, troop_stats>();

		private static bool _isInited_ = false;

		public static void Initialize(List<string[]> data)
		{
			// A second call is ignored, even with different data, so rows load only once.
			if (_isInited_) {
				return;
			}

			foreach (string[] objArr in data) {	
				troop_stats obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				// Dictionary.Add throws ArgumentException on a repeated name and level, leaving
				// the earlier rows in place and _isInited_ false.
				_dict_.Add(key, obj);
			}

			_isInited_ = true;
		}
			

		/// <summary>
		/// Reads fixed column positions 0 to 25, so each row needs at least 26 fields, or
		/// IndexOutOfRangeException is thrown.
		/// </summary>
		private static troop_stats CreateInstance(string[] objArr)
		{
			troop_stats instance = new troop_stats();
			instance.troop_name=string.Intern(CSVParser.GetAsString(objArr[0]));
			instance.troop_level=CSVParser.GetAsInt(objArr[1]);
			instance.txt_attack=CSVParser.GetAsInt(objArr[2]);
			instance.txt_defense=CSVParser.GetAsInt(objArr[3]);
			instance.txt_life=CSVParser.GetAsInt(objArr[4]);
			instance.txt_attackspeed=CSVParser.GetAsInt(objArr[5]);
			instance.txt_range=CSVParser.GetAsInt(objArr[6]);
			instance.txt_troop_hit_rate=CSVParser.GetAsFloat(objArr[7]);
			instance.txt_troop_dodge_rate=CSVParser.GetAsFloat(objArr[8]);
			instance.txt_troop_crit_rate=CSVParser.GetAsFloat(objArr[9]);
			instance.txt_troop_impale=CSVParser.GetAsInt(objArr[10]);
			instance.txt_movespeed=CSVParser.GetAsInt(objArr[11]);
			instance.graph_1=CSVParser.GetAsInt(objArr[12]);
			instance.graph_2=CSVParser.GetAsInt(objArr[13]);
			instance.graph_3=CSVParser.GetAsInt(objArr[14]);
			instance.graph_4=CSVParser.GetAsInt(objArr[15]);
			instance.graph_5=CSVParser.GetAsInt(objArr[16]);
			instance.graph_6=CSVParser.GetAsInt(objArr[17]);
			instance.txt_load=CSVParser.GetAsInt(objArr[18]);
			instance.need_food=CSVParser.GetAsInt(objArr[19]);
			instance.need_wood=CSVParser.GetAsInt(objArr[20]);
			instance.need_silver=CSVParser.GetAsInt(objArr[21]);
			instance.need_time=CSVParser.GetAsInt(objArr[22]);
			instance.need_ruby=CSVParser.GetAsInt(objArr[23]);
			// Column 24 is a list of structs: GetAsStructArray splits it into entries, and
			// GetAsMetaArray splits each entry into fields, the first being the building name and
			// the second its level.
			string[] metaArr_need_building = CSVParser.GetAsStructArray(objArr[24]);
			instance.need_building = new composed_need_building[metaArr_need_building.Length];
			for(int i=0; i < metaArr_need_building.Length ; ++i) {
				composed_need_building val = new composed_need_building();
				string[] tmp_arr = CSVParser.GetAsMetaArray(metaArr_need_building[i]);
				val.name=string.Intern(CSVParser.GetAsString(tmp_arr[0]));
				val.lv=CSVParser.GetAsInt(tmp_arr[1]);
				instance.need_building[i] = val;
			}
			// Column 25 is split the same way into pairs of research name and level.
			string[] metaArr_need_research = CSVParser.GetAsStructArray(objArr[25]);
			instance.need_research = new composed_need_research[metaArr_need_research.Length];
			for(int i=0; i < metaArr_need_research.Length ; ++i) {
				composed_need_research val = new composed_need_research();
				string[] tmp_arr = CSVParser.GetAsMetaArray(metaArr_need_research[i]);
				val.name=string.Intern(CSVParser.GetAsString(tmp_arr[0]));
				val.lv=CSVParser.GetAsInt(tmp_arr[1]);
				instance.need_research[i] = val;
			}
			return instance;
		}

		//根据索引获取Key
		private string GetKeyInDict()
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(troop_name);
			keyBuilder.Append("^");
			keyBuilder.Append(troop_level);
			string key = keyBuilder.ToString();
			return key;
		}

		//根据过滤器来查找实例
		public delegate bool troop_statsFilter(troop_stats obj);

		/// <summary>
		/// Scans every row and returns a new list of the rows the filter accepts. The list is empty
		/// when nothing matches, and its order follows dictionary enumeration.
		/// </summary>
		public static List<troop_stats> Find(troop_statsFilter filter)
		{
			List<troop_stats> tmpList = new List<troop_stats>();
			foreach (KeyValuePair<string, troop_stats> pair in _dict_) {
				if (filter(pair.Value)) {
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}
			
		//根据索引来查找实例
		public static bool HasInstance(string troop_name,int troop_level)
		{
			// Unlike GetInstance, this does not check _isInited_; on an empty table it simply
			// answers false.
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(troop_name);
			keyBuilder.Append("^");
			keyBuilder.Append(troop_level);
			string searchKey = keyBuilder.ToString();
			return _dict_.ContainsKey(searchKey);
		}

		//添加实例
		public static void AddInstance(troop_stats obj)
		{
			// A row whose key already exists is kept, and the new one is dropped with a warning.
			// This works before Initialize too, but a later Initialize that contains the same key
			// would then throw on Add.
			string key = obj.GetKeyInDict();
			if (_dict_.ContainsKey(key)) {
				Debug.LogWarning("在名为troop_stats" + "的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}

		//根据索引来查找实例
		public static troop_stats GetInstance(string troop_name,int troop_level)
		{
			// Null means the table is not loaded yet. After loading, a missing name and level
			// throws rather than returning null, so callers that may miss should call HasInstance
			// first.
			if (_isInited_ == false) {
				return null;
			}
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(troop_name);
			keyBuilder.Append("^");
			keyBuilder.Append(troop_level);
			string searchKey = keyBuilder.ToString();
			troop_stats instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance)) {
				throw new Exception("在名为troop_stats" + "的GDS文件中没有发现key : " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
