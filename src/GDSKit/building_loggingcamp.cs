/*
 * Keeps the wood production rate and collection limit for each logging camp level. Each row
 * becomes one object, stored under its level as a string in a static dictionary that all the
 * static lookups share.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GDSKit {
//building_loggingcamp 伐木场配置表 
public sealed class building_loggingcamp {

    public int loggingcamp_lv;	//伐木场等级
    public int wood_rate;	//资源生产效率
    public int wood_collectlimit;	//资源容量上限
    

	private static Dictionary<string, building_loggingcamp> _dict_ = new Dictionary<string, building_loggingcamp> ();
	private static bool _isInited_ = false;

	/// <summary>
	/// The first call wins, and later calls return at once. A level repeated in the rows throws
	/// from Dictionary.Add and leaves _isInited_ false, so GetInstance keeps returning null.
	/// </summary>
	public static void Initialize(List<string[]> data) {
		if (_isInited_) {
			return;
		}

		foreach (string[] elem in data) {
			building_loggingcamp obj = building_loggingcamp.CreateInstance(elem);
			string key = obj.GetKeyInDict();
			_dict_.Add(key, obj);
		}

		_isInited_ = true;
	}

	private static building_loggingcamp CreateInstance(string[] objArr) {
		building_loggingcamp obj = new building_loggingcamp();
        // Row cells are 0 loggingcamp_lv, 1 wood_rate and 2 wood_collectlimit, all ints.
        obj.loggingcamp_lv = CSVParser.GetAsInt(objArr[0]);
        obj.wood_rate = CSVParser.GetAsInt(objArr[1]);
        obj.wood_collectlimit = CSVParser.GetAsInt(objArr[2]);
        
		return obj;
	}

	/// <summary>
	/// Uses the same int-to-string step as HasInstance and GetInstance, so level 7 is both stored
	/// and looked up as "7".
	/// </summary>
	private string GetKeyInDict() {
        return loggingcamp_lv.ToString();
	}

	public delegate bool building_loggingcampFilter(building_loggingcamp obj);

	public static List<building_loggingcamp> Find(building_loggingcampFilter filter) {
		List<building_loggingcamp> result = new List<building_loggingcamp> ();

		foreach(KeyValuePair<string, building_loggingcamp> pair in _dict_) {
			if (filter (pair.Value)) {
				result.Add(pair.Value);
			}
		}
		return result;
	}
    
		public static bool HasInstance(int loggingcamp_lv) {
		string DictKey = loggingcamp_lv.ToString ();
		return _dict_.ContainsKey (DictKey);
	}

	/// <summary>
	/// Keeps the first object for a level and logs a warning for any later one.
	/// </summary>
	public static void AddInstance(building_loggingcamp obj) {
		string key = obj.GetKeyInDict();
		if(_dict_.ContainsKey(key))
		{
			Debug.LogWarning("在名为building_loggingcamp的GDS文件中已经存在: " + key);
			return;
		}
		_dict_.Add(key, obj);
	}
    
		public static building_loggingcamp GetInstance(int loggingcamp_lv) {
		if (!_isInited_) {
			return null;
		}
		string DictKey = loggingcamp_lv.ToString ();
		building_loggingcamp obj = null;
		if (!_dict_.TryGetValue (DictKey, out obj)) {
			throw new System.Exception ("在名为building_loggingcamp的GDS文件中没有发现key : " + DictKey);
		}
		return obj;
	}

	public static int GetCount() {
		return _dict_.Count;
	}
}
}
