/*
 * Holds infantry camp troop and training capacity per level. Data flows from Initialize through
 * CreateInstance and GetKeyInDict into one static dictionary, which every other static method
 * reads. AddInstance is the only other way entries enter it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GDSKit {
//building_infantrycamp 步兵兵营配置表 
public sealed class building_infantrycamp {

    public int infantrycamp_lv;	//步兵兵营等级
    public int troop_capacity;	//部队携带士兵数上限
    public int train_capacity;	//训练容量上限
    

	private static Dictionary<string, building_infantrycamp> _dict_ = new Dictionary<string, building_infantrycamp> ();
	private static bool _isInited_ = false;

	/// <summary>
	/// Returns early once loaded, so a second data set is never merged. Duplicate levels among the
	/// rows make Dictionary.Add throw.
	/// </summary>
	public static void Initialize(List<string[]> data) {
		if (_isInited_) {
			return;
		}

		foreach (string[] elem in data) {
			building_infantrycamp obj = building_infantrycamp.CreateInstance(elem);
			string key = obj.GetKeyInDict();
			_dict_.Add(key, obj);
		}

		_isInited_ = true;
	}

	private static building_infantrycamp CreateInstance(string[] objArr) {
		building_infantrycamp obj = new building_infantrycamp();
        // Reads three int columns in fixed positions; a shorter row throws
        // IndexOutOfRangeException.
        obj.infantrycamp_lv = CSVParser.GetAsInt(objArr[0]);
        obj.troop_capacity = CSVParser.GetAsInt(objArr[1]);
        obj.train_capacity = CSVParser.GetAsInt(objArr[2]);
        
		return obj;
	}

	private string GetKeyInDict() {
        return infantrycamp_lv.ToString();
	}

	public delegate bool building_infantrycampFilter(building_infantrycamp obj);

	/// <summary>
	/// Example: the filter obj =&gt; obj.troop_capacity &gt;= 1000 returns every level that meets
	/// that capacity, in dictionary enumeration order.
	/// </summary>
	public static List<building_infantrycamp> Find(building_infantrycampFilter filter) {
		List<building_infantrycamp> result = new List<building_infantrycamp> ();

		foreach(KeyValuePair<string, building_infantrycamp> pair in _dict_) {
			if (filter (pair.Value)) {
				result.Add(pair.Value);
			}
		}
		return result;
	}
    
		public static bool HasInstance(int infantrycamp_lv) {
		string DictKey = infantrycamp_lv.ToString ();
		return _dict_.ContainsKey (DictKey);
	}

	public static void AddInstance(building_infantrycamp obj) {
		string key = obj.GetKeyInDict();
		if(_dict_.ContainsKey(key))
		{
			Debug.LogWarning("在名为building_infantrycamp的GDS文件中已经存在: " + key);
			return;
		}
		_dict_.Add(key, obj);
	}
    
		/// <summary>
		/// GetInstance(4) searches for "4". It returns null before Initialize and throws for a
		/// level that was not loaded.
		/// </summary>
		public static building_infantrycamp GetInstance(int infantrycamp_lv) {
		if (!_isInited_) {
			return null;
		}
		string DictKey = infantrycamp_lv.ToString ();
		building_infantrycamp obj = null;
		if (!_dict_.TryGetValue (DictKey, out obj)) {
			throw new System.Exception ("在名为building_infantrycamp的GDS文件中没有发现key : " + DictKey);
		}
		return obj;
	}

	public static int GetCount() {
		return _dict_.Count;
	}
}
}
