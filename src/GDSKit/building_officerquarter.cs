/*
 * Holds officer quarter figures for each level: general capacity, equipment unlock level, squad
 * count and stamina limit. Initialize reads every row once through CreateInstance into a static
 * dictionary keyed by the level string. GetInstance, HasInstance, Find and GetCount all serve that
 * dictionary.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GDSKit {
//building_officerquarter 将军府配置表 
public sealed class building_officerquarter {

    public int officerquarter_lv;	//将军府等级
    public int general_capacity;	//将领总容量
    public int unlock_equipment_level;	//解锁装备等级
    public int squad_count;	//部队数量
    public int stamina_limit;	//行军耐久力

	

	private static Dictionary<string, building_officerquarter> _dict_ = new Dictionary<string, building_officerquarter> ();
	private static bool _isInited_ = false;

	/// <summary>
	/// Only the first call loads. Any duplicate officerquarter_lv throws from Dictionary.Add before
	/// _isInited_ is set.
	/// </summary>
	public static void Initialize(List<string[]> data) {
		if (_isInited_) {
			return;
		}

		foreach (string[] elem in data) {
			building_officerquarter obj = building_officerquarter.CreateInstance(elem);
			string key = obj.GetKeyInDict();
			_dict_.Add(key, obj);
		}

		_isInited_ = true;
	}

	private static building_officerquarter CreateInstance(string[] objArr) {
		building_officerquarter obj = new building_officerquarter();
        // Reads five int columns in fixed order: level, general_capacity, unlock_equipment_level,
        // squad_count and stamina_limit. A row with fewer than five cells throws
        // IndexOutOfRangeException.
        obj.officerquarter_lv = CSVParser.GetAsInt(objArr[0]);
        obj.general_capacity = CSVParser.GetAsInt(objArr[1]);
        obj.unlock_equipment_level = CSVParser.GetAsInt(objArr[2]);
        obj.squad_count = CSVParser.GetAsInt(objArr[3]);
        obj.stamina_limit = CSVParser.GetAsInt(objArr[4]);
        
		return obj;
	}

	private string GetKeyInDict() {
        return officerquarter_lv.ToString();
	}

	public delegate bool building_officerquarterFilter(building_officerquarter obj);

	public static List<building_officerquarter> Find(building_officerquarterFilter filter) {
		List<building_officerquarter> result = new List<building_officerquarter> ();

		foreach(KeyValuePair<string, building_officerquarter> pair in _dict_) {
			if (filter (pair.Value)) {
				result.Add(pair.Value);
			}
		}
		return result;
	}
    
		public static bool HasInstance(int officerquarter_lv) {
		string DictKey = officerquarter_lv.ToString ();
		return _dict_.ContainsKey (DictKey);
	}

	/// <summary>
	/// Lets code insert a level that is not in the loaded data. An existing key only logs a
	/// warning, and the first object stays.
	/// </summary>
	public static void AddInstance(building_officerquarter obj) {
		string key = obj.GetKeyInDict();
		if(_dict_.ContainsKey(key))
		{
			Debug.LogWarning("在名为building_officerquarter的GDS文件中已经存在: " + key);
			return;
		}
		_dict_.Add(key, obj);
	}
    
		/// <summary>
		/// Level 6 becomes the key "6". The call returns null before Initialize and throws if level
		/// 6 was never stored.
		/// </summary>
		public static building_officerquarter GetInstance(int officerquarter_lv) {
		if (!_isInited_) {
			return null;
		}
		string DictKey = officerquarter_lv.ToString ();
		building_officerquarter obj = null;
		if (!_dict_.TryGetValue (DictKey, out obj)) {
			throw new System.Exception ("在名为building_officerquarter的GDS文件中没有发现key : " + DictKey);
		}
		return obj;
	}

	public static int GetCount() {
		return _dict_.Count;
	}
}
}
