/*
 * Holds cavalry camp troop and training capacity per level. Rows are loaded once from strings into
 * a static dictionary keyed by the level written as a string. The lookups convert an int level the
 * same way, so level 10 is found under "10".
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GDSKit {
//building_cavalrycamp 骑兵兵营配置表 
public sealed class building_cavalrycamp {

    public int cavalrycamp_lv;	//骑兵兵营等级
    public int troop_capacity;	//部队携带士兵数上限
    public int train_capacity;	//训练容量上限
    

	private static Dictionary<string, building_cavalrycamp> _dict_ = new Dictionary<string, building_cavalrycamp> ();
	private static bool _isInited_ = false;

	/// <summary>
	/// Skips all work when the table is already initialized. A duplicate level in the data throws
	/// from Dictionary.Add.
	/// </summary>
	public static void Initialize(List<string[]> data) {
		if (_isInited_) {
			return;
		}

		foreach (string[] elem in data) {
			building_cavalrycamp obj = building_cavalrycamp.CreateInstance(elem);
			string key = obj.GetKeyInDict();
			_dict_.Add(key, obj);
		}

		_isInited_ = true;
	}

	/// <summary>
	/// Expects at least three cells per row; a shorter row causes IndexOutOfRangeException.
	/// </summary>
	private static building_cavalrycamp CreateInstance(string[] objArr) {
		building_cavalrycamp obj = new building_cavalrycamp();
        obj.cavalrycamp_lv = CSVParser.GetAsInt(objArr[0]);
        obj.troop_capacity = CSVParser.GetAsInt(objArr[1]);
        obj.train_capacity = CSVParser.GetAsInt(objArr[2]);
        
		return obj;
	}

	private string GetKeyInDict() {
        return cavalrycamp_lv.ToString();
	}

	public delegate bool building_cavalrycampFilter(building_cavalrycamp obj);

	public static List<building_cavalrycamp> Find(building_cavalrycampFilter filter) {
		List<building_cavalrycamp> result = new List<building_cavalrycamp> ();

		foreach(KeyValuePair<string, building_cavalrycamp> pair in _dict_) {
			if (filter (pair.Value)) {
				result.Add(pair.Value);
			}
		}
		return result;
	}
    
		/// <summary>
		/// Does not check _isInited_, so it can report true for an entry that GetInstance still
		/// answers with null.
		/// </summary>
		public static bool HasInstance(int cavalrycamp_lv) {
		string DictKey = cavalrycamp_lv.ToString ();
		return _dict_.ContainsKey (DictKey);
	}

	/// <summary>
	/// A duplicate level is logged through Debug.LogWarning and ignored, so the first object stays.
	/// </summary>
	public static void AddInstance(building_cavalrycamp obj) {
		string key = obj.GetKeyInDict();
		if(_dict_.ContainsKey(key))
		{
			Debug.LogWarning("在名为building_cavalrycamp的GDS文件中已经存在: " + key);
			return;
		}
		_dict_.Add(key, obj);
	}
    
		public static building_cavalrycamp GetInstance(int cavalrycamp_lv) {
		if (!_isInited_) {
			return null;
		}
		string DictKey = cavalrycamp_lv.ToString ();
		building_cavalrycamp obj = null;
		if (!_dict_.TryGetValue (DictKey, out obj)) {
			throw new System.Exception ("在名为building_cavalrycamp的GDS文件中没有发现key : " + DictKey);
		}
		return obj;
	}

	public static int GetCount() {
		return _dict_.Count;
	}
}
}
