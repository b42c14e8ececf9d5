/*
 * Stores the silver production rate and collection limit for each home level in a static
 * dictionary, filled once from string rows. The int-keyed lookups turn a level into its decimal
 * string, which matches the key GetKeyInDict gives each row.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GDSKit {
//building_home 斗兽场配置表 
public sealed class building_home {

    public int home_lv;	//斗兽场等级
    public int silver_rate;	//资源生产效率
    public int silver_collectlimit;	//资源容量上限
    

	private static Dictionary<string, building_home> _dict_ = new Dictionary<string, building_home> ();
	private static bool _isInited_ = false;

	/// <summary>
	/// Ignored after the first call. Each row's home_lv must be unique, or Dictionary.Add throws.
	/// </summary>
	public static void Initialize(List<string[]> data) {
		if (_isInited_) {
			return;
		}

		foreach (string[] elem in data) {
			building_home obj = building_home.CreateInstance(elem);
			string key = obj.GetKeyInDict();
			_dict_.Add(key, obj);
		}

		_isInited_ = true;
	}

	private static building_home CreateInstance(string[] objArr) {
		building_home obj = new building_home();
        // Column 0 is the level, 1 is silver_rate and 2 is silver_collectlimit, each parsed as an
        // int.
        obj.home_lv = CSVParser.GetAsInt(objArr[0]);
        obj.silver_rate = CSVParser.GetAsInt(objArr[1]);
        obj.silver_collectlimit = CSVParser.GetAsInt(objArr[2]);
        
		return obj;
	}

	private string GetKeyInDict() {
        return home_lv.ToString();
	}

	public delegate bool building_homeFilter(building_home obj);

	public static List<building_home> Find(building_homeFilter filter) {
		List<building_home> result = new List<building_home> ();

		foreach(KeyValuePair<string, building_home> pair in _dict_) {
			if (filter (pair.Value)) {
				result.Add(pair.Value);
			}
		}
		return result;
	}
    
		/// <summary>
		/// Works before Initialize because it checks only the dictionary, so it also sees entries
		/// added by AddInstance.
		/// </summary>
		public static bool HasInstance(int home_lv) {
		string DictKey = home_lv.ToString ();
		return _dict_.ContainsKey (DictKey);
	}

	public static void AddInstance(building_home obj) {
		string key = obj.GetKeyInDict();
		if(_dict_.ContainsKey(key))
		{
			Debug.LogWarning("在名为building_home的GDS文件中已经存在: " + key);
			return;
		}
		_dict_.Add(key, obj);
	}
    
		/// <summary>
		/// Returns null until Initialize has run. After that, a missing level throws an Exception
		/// whose message names the key.
		/// </summary>
		public static building_home GetInstance(int home_lv) {
		if (!_isInited_) {
			return null;
		}
		string DictKey = home_lv.ToString ();
		building_home obj = null;
		if (!_dict_.TryGetValue (DictKey, out obj)) {
			throw new System.Exception ("在名为building_home的GDS文件中没有发现key : " + DictKey);
		}
		return obj;
	}

	public static int GetCount() {
		return _dict_.Count;
	}
}
}
