/*
 * Stores archer camp stats per level: troop capacity and training capacity. Initialize builds one
 * object per row and keys it by the level's string form. GetInstance then fetches a level's row,
 * returning null until Initialize has run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GDSKit {
//building_archercamp 弓箭手兵营配置表 
public sealed class building_archercamp {

    public int archercamp_lv;	//弓箭手兵营等级
    public int troop_capacity;	//部队携带士兵数上限
    public int train_capacity;	//训练容量上限
    

	private static Dictionary<string, building_archercamp> _dict_ = new Dictionary<string, building_archercamp> ();
	private static bool _isInited_ = false;

	/// <summary>
	/// Levels must be unique across rows, because Dictionary.Add throws on a repeated key and stops
	/// the load before _isInited_ is set.
	/// </summary>
	public static void Initialize(List<string[]> data) {
		if (_isInited_) {
			return;
		}

		foreach (string[] elem in data) {
			building_archercamp obj = building_archercamp.CreateInstance(elem);
			string key = obj.GetKeyInDict();
			_dict_.Add(key, obj);
		}

		_isInited_ = true;
	}

	private static building_archercamp CreateInstance(string[] objArr) {
		building_archercamp obj = new building_archercamp();
        // All three columns are ints: 0 is the level, 1 is troop_capacity and 2 is train_capacity.
        obj.archercamp_lv = CSVParser.GetAsInt(objArr[0]);
        obj.troop_capacity = CSVParser.GetAsInt(objArr[1]);
        obj.train_capacity = CSVParser.GetAsInt(objArr[2]);
        
		return obj;
	}

	private string GetKeyInDict() {
        return archercamp_lv.ToString();
	}

	public delegate bool building_archercampFilter(building_archercamp obj);

	public static List<building_archercamp> Find(building_archercampFilter filter) {
		List<building_archercamp> result = new List<building_archercamp> ();

		foreach(KeyValuePair<string, building_archercamp> pair in _dict_) {
			if (filter (pair.Value)) {
				result.Add(pair.Value);
			}
		}
		return result;
	}
    
		public static bool HasInstance(int archercamp_lv) {
		string DictKey = archercamp_lv.ToString ();
		return _dict_.ContainsKey (DictKey);
	}

	public static void AddInstance(building_archercamp obj) {
		string key = obj.GetKeyInDict();
		if(_dict_.ContainsKey(key))
		{
			Debug.LogWarning("在名为building_archercamp的GDS文件中已经存在: " + key);
			return;
		}
		_dict_.Add(key, obj);
	}
    
		/// <summary>
		/// Looking up level 5 builds the key "5". If no row had level 5, an Exception naming that
		/// key is thrown instead of null being returned.
		/// </summary>
		public static building_archercamp GetInstance(int archercamp_lv) {
		if (!_isInited_) {
			return null;
		}
		string DictKey = archercamp_lv.ToString ();
		building_archercamp obj = null;
		if (!_dict_.TryGetValue (DictKey, out obj)) {
			throw new System.Exception ("在名为building_archercamp的GDS文件中没有发现key : " + DictKey);
		}
		return obj;
	}

	/// <summary>
	/// Counts entries from both Initialize and AddInstance, and is 0 before either has run.
	/// </summary>
	public static int GetCount() {
		return _dict_.Count;
	}
}
}
