/*
 * Provides the farm food production rate and collection limit for each farm level. Rows are parsed
 * into objects and indexed by level as a string in a static dictionary. GetInstance, HasInstance,
 * Find and GetCount read them back from there.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GDSKit {
//building_farm 农场配置表 
public sealed class building_farm {

    public int farm_lv;	//农场等级
    public int food_rate;	//资源生产效率
    public int food_collectlimit;	//资源容量上限
    

	private static Dictionary<string, building_farm> _dict_ = new Dictionary<string, building_farm> ();
	private static bool _isInited_ = false;

	/// <summary>
	/// Loads once: after _isInited_ becomes true, any further data is discarded.
	/// </summary>
	public static void Initialize(List<string[]> data) {
		if (_isInited_) {
			return;
		}

		foreach (string[] elem in data) {
			building_farm obj = building_farm.CreateInstance(elem);
			string key = obj.GetKeyInDict();
			_dict_.Add(key, obj);
		}

		_isInited_ = true;
	}

	private static building_farm CreateInstance(string[] objArr) {
		building_farm obj = new building_farm();
        // Every column is parsed with CSVParser.GetAsInt, and column 0 becomes the dictionary key.
        obj.farm_lv = CSVParser.GetAsInt(objArr[0]);
        obj.food_rate = CSVParser.GetAsInt(objArr[1]);
        obj.food_collectlimit = CSVParser.GetAsInt(objArr[2]);
        
		return obj;
	}

	private string GetKeyInDict() {
        return farm_lv.ToString();
	}

	public delegate bool building_farmFilter(building_farm obj);

	/// <summary>
	/// The filter runs once per stored farm level. The result is a fresh list, so adding or
	/// removing items in it leaves the dictionary unchanged, though the objects are shared.
	/// </summary>
	public static List<building_farm> Find(building_farmFilter filter) {
		List<building_farm> result = new List<building_farm> ();

		foreach(KeyValuePair<string, building_farm> pair in _dict_) {
			if (filter (pair.Value)) {
				result.Add(pair.Value);
			}
		}
		return result;
	}
    
		public static bool HasInstance(int farm_lv) {
		string DictKey = farm_lv.ToString ();
		return _dict_.ContainsKey (DictKey);
	}

	public static void AddInstance(building_farm obj) {
		string key = obj.GetKeyInDict();
		if(_dict_.ContainsKey(key))
		{
			Debug.LogWarning("在名为building_farm的GDS文件中已经存在: " + key);
			return;
		}
		_dict_.Add(key, obj);
	}
    
		/// <summary>
		/// Returns null before Initialize and the matching object after it. An unknown level throws
		/// an Exception.
		/// </summary>
		public static building_farm GetInstance(int farm_lv) {
		if (!_isInited_) {
			return null;
		}
		string DictKey = farm_lv.ToString ();
		building_farm obj = null;
		if (!_dict_.TryGetValue (DictKey, out obj)) {
			throw new System.Exception ("在名为building_farm的GDS文件中没有发现key : " + DictKey);
		}
		return obj;
	}

	public static int GetCount() {
		return _dict_.Count;
	}
}
}
