/*
 * Gives the number of squads a mass center can gather at each level. Rows are converted once into
 * objects keyed by the level string. GetInstance reads them only after Initialize, while Find,
 * HasInstance and GetCount read the dictionary in any state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GDSKit {
//building_mass_center 集结点配置表 
public sealed class building_mass_center {

    public int mass_lv;	//集结中心等级
    public int mass_squad_quantity;	//集结部队数量
    

	private static Dictionary<string, building_mass_center> _dict_ = new Dictionary<string, building_mass_center> ();
	private static bool _isInited_ = false;

	/// <summary>
	/// Later calls do nothing, and duplicate mass_lv values throw from Dictionary.Add.
	/// </summary>
	public static void Initialize(List<string[]> data) {
		if (_isInited_) {
			return;
		}

		foreach (string[] elem in data) {
			building_mass_center obj = building_mass_center.CreateInstance(elem);
			string key = obj.GetKeyInDict();
			_dict_.Add(key, obj);
		}

		_isInited_ = true;
	}

	private static building_mass_center CreateInstance(string[] objArr) {
		building_mass_center obj = new building_mass_center();
        // Reads two int columns: level, then mass_squad_quantity.
        obj.mass_lv = CSVParser.GetAsInt(objArr[0]);
        obj.mass_squad_quantity = CSVParser.GetAsInt(objArr[1]);
        
		return obj;
	}

	private string GetKeyInDict() {
        return mass_lv.ToString();
	}

	public delegate bool building_mass_centerFilter(building_mass_center obj);

	/// <summary>
	/// Returns a new list of the matching entries. A filter that is always false gives an empty
	/// list, and one that is always true gives every entry.
	/// </summary>
	public static List<building_mass_center> Find(building_mass_centerFilter filter) {
		List<building_mass_center> result = new List<building_mass_center> ();

		foreach(KeyValuePair<string, building_mass_center> pair in _dict_) {
			if (filter (pair.Value)) {
				result.Add(pair.Value);
			}
		}
		return result;
	}
    
		public static bool HasInstance(int mass_lv) {
		string DictKey = mass_lv.ToString ();
		return _dict_.ContainsKey (DictKey);
	}

	public static void AddInstance(building_mass_center obj) {
		string key = obj.GetKeyInDict();
		if(_dict_.ContainsKey(key))
		{
			Debug.LogWarning("在名为building_mass_center的GDS文件中已经存在: " + key);
			return;
		}
		_dict_.Add(key, obj);
	}
    
		/// <summary>
		/// Example: GetInstance(3) returns the level-3 row after Initialize and null before it. It
		/// throws when no level 3 exists.
		/// </summary>
		public static building_mass_center GetInstance(int mass_lv) {
		if (!_isInited_) {
			return null;
		}
		string DictKey = mass_lv.ToString ();
		building_mass_center obj = null;
		if (!_dict_.TryGetValue (DictKey, out obj)) {
			throw new System.Exception ("在名为building_mass_center的GDS文件中没有发现key : " + DictKey);
		}
		return obj;
	}

	public static int GetCount() {
		return _dict_.Count;
	}
}
}
