/*
 * Holds the troops configuration table in a static dictionary keyed by the decimal text of id,
 * with each row parsed from one string array. Initialize loads all rows once. GetInstance returns
 * null before that and throws on a missing id, while AddInstance, HasInstance, Find and GetCount
 * work on the dictionary at any time.
 */
namespace GDSKit
{
	using System;
	using System.Text;
	using System.Collections.Generic;
	using UnityEngine;

	public sealed class troops_configuration
	{
		public class composed_squad
		{
			public string general_name;
			public int general_level;
			public string pvetroop_name;
			public int pvetroop_quantity;
		}
		public int id;
		public composed_squad[] squad;
		/// <summary>
		/// Created along with the object, because CreateInstance only appends to this list.
		/// </summary>
		public List<int> squad_positions = new List<int>();

		private static Dictionary<string, troops_configuration> _dict_ = new Dictionary<string, troops_configuration>();

		private static bool _isInited_ = false;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_) {
				return;
			}

			foreach (string[] objArr in data) {	
				troops_configuration obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				_dict_.Add(key, obj);
			}

			_isInited_ = true;
		}
			

		/// <summary>
		/// Uses columns 0 to 2: the id, a struct list of squads and a flat list of positions.
		/// </summary>
		private static troops_configuration CreateInstance(string[] objArr)
		{
			troops_configuration instance = new troops_configuration();
			instance.id=CSVParser.GetAsInt(objArr[0]);
			string[] metaArr_squad = CSVParser.GetAsStructArray(objArr[1]);
			instance.squad = new composed_squad[metaArr_squad.Length];
			for(int i=0; i < metaArr_squad.Length ; ++i) {
				composed_squad val = new composed_squad();
				// Each squad entry must split into at least four fields, in this order: general
				// name, general level, troop name and troop quantity.
				string[] tmp_arr = CSVParser.GetAsMetaArray(metaArr_squad[i]);
				val.general_name=string.Intern(CSVParser.GetAsString(tmp_arr[0]));
				val.general_level=CSVParser.GetAsInt(tmp_arr[1]);
				val.pvetroop_name=string.Intern(CSVParser.GetAsString(tmp_arr[2]));
				val.pvetroop_quantity=CSVParser.GetAsInt(tmp_arr[3]);
				instance.squad[i] = val;
			}
			// Positions are a plain meta array; each element is converted to an int and appended
			// in order.
			string[] metaArr_squad_positions = CSVParser.GetAsMetaArray(objArr[2]);
			foreach (string meta in metaArr_squad_positions) {
				instance.squad_positions.Add(CSVParser.GetAsInt(meta));
			}
			return instance;
		}

		//根据索引获取Key
		private string GetKeyInDict()
		{
			StringBuilder keyBuilder = new StringBuilder();
			// Id 42 gives the key "42", the same string that HasInstance and GetInstance build
			// from their argument.
			keyBuilder.Append(id);
			string key = keyBuilder.ToString();
			return key;
		}

		//根据过滤器来查找实例
		public delegate bool troops_configurationFilter(troops_configuration obj);

		public static List<troops_configuration> Find(troops_configurationFilter filter)
		{
			List<troops_configuration> tmpList = new List<troops_configuration>();
			foreach (KeyValuePair<string, troops_configuration> pair in _dict_) {
				if (filter(pair.Value)) {
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}
			
		//根据索引来查找实例
		public static bool HasInstance(int id)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(id);
			string searchKey = keyBuilder.ToString();
			return _dict_.ContainsKey(searchKey);
		}

		//添加实例
		public static void AddInstance(troops_configuration obj)
		{
			string key = obj.GetKeyInDict();
			if (_dict_.ContainsKey(key)) {
				Debug.LogWarning("在名为troops_configuration" + "的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}

		//根据索引来查找实例
		public static troops_configuration GetInstance(int id)
		{
			// Before Initialize this returns null; afterwards an unknown id throws an Exception
			// that names the table and the key.
			if (_isInited_ == false) {
				return null;
			}
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(id);
			string searchKey = keyBuilder.ToString();
			troops_configuration instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance)) {
				throw new Exception("在名为troops_configuration" + "的GDS文件中没有发现key : " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
