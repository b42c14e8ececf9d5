/*
 * Gives the help-receiving time for each fortress level. Initialize must run before GetInstance
 * returns anything. It converts each row with CreateInstance and stores it under the level's
 * decimal string.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GDSKit {
//building_fortress 要塞配置表 
public sealed class building_fortress {

    public int fortress_lv;	//要塞等级
    public int receive_help_time;	//接受帮助时间
    

	private static Dictionary<string, building_fortress> _dict_ = new Dictionary<string, building_fortress> ();
	private static bool _isInited_ = false;

	/// <summary>
	/// Called once with every row; a repeated fortress_lv makes Dictionary.Add throw.
	/// </summary>
	public static void Initialize(List<string[]> data) {
		if (_isInited_) {
			return;
		}

		foreach (string[] elem in data) {
			building_fortress obj = building_fortress.CreateInstance(elem);
			string key = obj.GetKeyInDict();
			_dict_.Add(key, obj);
		}

		_isInited_ = true;
	}

	private static building_fortress CreateInstance(string[] objArr) {
		building_fortress obj = new building_fortress();
        // Reads two int columns: level first, then receive_help_time.
        obj.fortress_lv = CSVParser.GetAsInt(objArr[0]);
        obj.receive_help_time = CSVParser.GetAsInt(objArr[1]);
        
		return obj;
	}

	private string GetKeyInDict() {
        return fortress_lv.ToString();
	}

	public delegate bool building_fortressFilter(building_fortress obj);

	public static List<building_fortress> Find(building_fortressFilter filter) {
		List<building_fortress> result = new List<building_fortress> ();

		foreach(KeyValuePair<string, building_fortress> pair in _dict_) {
			if (filter (pair.Value)) {
				result.Add(pair.Value);
			}
		}
		return result;
	}
    
		public static bool HasInstance(int fortress_lv) {
		string DictKey = fortress_lv.ToString ();
		return _dict_.ContainsKey (DictKey);
	}

	/// <summary>
	/// Takes its key from the object's own fortress_lv, so that field must be filled in first. A
	/// duplicate only logs a warning.
	/// </summary>
	public static void AddInstance(building_fortress obj) {
		string key = obj.GetKeyInDict();
		if(_dict_.ContainsKey(key))
		{
			Debug.LogWarning("在名为building_fortress的GDS文件中已经存在: " + key);
			return;
		}
		_dict_.Add(key, obj);
	}
    
		/// <summary>
		/// Example: GetInstance(2) looks up "2". If the table holds levels 1 to 20, it returns that
		/// row, while GetInstance(21) throws.
		/// </summary>
		public static building_fortress GetInstance(int fortress_lv) {
		if (!_isInited_) {
			return null;
		}
		string DictKey = fortress_lv.ToString ();
		building_fortress obj = null;
		if (!_dict_.TryGetValue (DictKey, out obj)) {
			throw new System.Exception ("在名为building_fortress的GDS文件中没有发现key : " + DictKey);
		}
		return obj;
	}

	/// <summary>
	/// Includes entries added with AddInstance.
	/// </summary>
	public static int GetCount() {
		return _dict_.Count;
	}
}
}
