/*
 * Loads the border-fortress rule table into a static dictionary keyed by tile_id and answers
 * lookups from it. Initialize turns each string row into an object through CreateInstance and
 * stores it under the key from GetKeyInDict. GetInstance, HasInstance, Find and GetCount all read
 * that same dictionary, and AddInstance can insert extra entries. GetInstance only answers once
 * Initialize has run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GDSKit {
//border_fortress_rule 玩家边境城堡规则配置表 
public sealed class border_fortress_rule {

    public string tile_id;	//玩家边境城堡要塞的id
    public int squad_count;	//部队数量限制

	/// <summary>
	/// Filled from column 2, which CSVParser.GetAsMetaArray splits into elements; each element is
	/// added as one interned string, and the list stays empty if the split yields nothing.
	/// </summary>
	public List<string> belongs_to = new List<string>();	//限制的军队类型
	public string buff_icon;	//buff左上角属性图标
    public int buff_type;	//buff类型
    public int buff_id;	//buff表内id
    public int buff_triggercondition;	//buff条件

    

	private static Dictionary<string, border_fortress_rule> _dict_ = new Dictionary<string, border_fortress_rule> ();
	private static bool _isInited_ = false;

	/// <summary>
	/// A second call returns at once and ignores its data. Dictionary.Add throws on a repeated
	/// tile_id, so every row must have a distinct key.
	/// </summary>
	public static void Initialize(List<string[]> data) {
		if (_isInited_) {
			return;
		}

		foreach (string[] elem in data) {
			border_fortress_rule obj = border_fortress_rule.CreateInstance(elem);
			string key = obj.GetKeyInDict();
			_dict_.Add(key, obj);
		}

		_isInited_ = true;
	}

	private static border_fortress_rule CreateInstance(string[] objArr) {
		border_fortress_rule obj = new border_fortress_rule();
        // Columns are read by fixed position: 0 tile_id, 1 squad_count, 2 belongs_to, 3 buff_icon,
        // and 4 to 6 the buff ints. A row with fewer than seven cells throws
        // IndexOutOfRangeException.
        obj.tile_id = string.Intern(CSVParser.GetAsString(objArr[0]));
		obj.squad_count = CSVParser.GetAsInt(objArr[1]);
		string[] array2 = CSVParser.GetAsMetaArray(objArr[2]);
		foreach (string elem in array2) {
			obj.belongs_to.Add(string.Intern(CSVParser.GetAsString (elem)));
		}
        obj.buff_icon = string.Intern(CSVParser.GetAsString(objArr[3]));
        obj.buff_type = CSVParser.GetAsInt(objArr[4]);
        obj.buff_id = CSVParser.GetAsInt(objArr[5]);
        obj.buff_triggercondition = CSVParser.GetAsInt(objArr[6]);
        
		return obj;
	}

	private string GetKeyInDict() {
        return tile_id.ToString();
	}

	public delegate bool border_fortress_ruleFilter(border_fortress_rule obj);

	public static List<border_fortress_rule> Find(border_fortress_ruleFilter filter) {
		List<border_fortress_rule> result = new List<border_fortress_rule> ();

		foreach(KeyValuePair<string, border_fortress_rule> pair in _dict_) {
			if (filter (pair.Value)) {
				result.Add(pair.Value);
			}
		}
		return result;
	}
    
		public static bool HasInstance(string tile_id) {
		string DictKey = tile_id.ToString ();
		return _dict_.ContainsKey (DictKey);
	}

	public static void AddInstance(border_fortress_rule obj) {
		string key = obj.GetKeyInDict();
		if(_dict_.ContainsKey(key))
		{
			Debug.LogWarning("在名为border_fortress_rule的GDS文件中已经存在: " + key);
			return;
		}
		_dict_.Add(key, obj);
	}
    
		public static border_fortress_rule GetInstance(string tile_id) {
		if (!_isInited_) {
			return null;
		}
		string DictKey = tile_id.ToString ();
		border_fortress_rule obj = null;
		if (!_dict_.TryGetValue (DictKey, out obj)) {
			throw new System.Exception ("在名为border_fortress_rule的GDS文件中没有发现key : " + DictKey);
		}
		return obj;
	}

	public static int GetCount() {
		return _dict_.Count;
	}
}
}
