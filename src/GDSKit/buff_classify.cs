/*
 * Keeps the buff classification table in memory, with one entry per buff_name holding its icons,
 * text group and type. Rows pass through CreateInstance into a static dictionary during a single
 * Initialize call. The static query methods then look entries up by name or by predicate.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GDSKit {
//buff_classify buff属性分类表 
public sealed class buff_classify {

    public string buff_name;	//buff名字
    public string buff_icon;	//buff图标
    public string belong_to_chart;	//用于文本
    public int buff_type;	//buff类型
    public string show_icon;	//buff展示图标(左上角)
    

	private static Dictionary<string, buff_classify> _dict_ = new Dictionary<string, buff_classify> ();
	private static bool _isInited_ = false;

	/// <summary>
	/// Guarded by _isInited_: later calls are ignored, so this method cannot reload the table.
	/// </summary>
	public static void Initialize(List<string[]> data) {
		if (_isInited_) {
			return;
		}

		foreach (string[] elem in data) {
			buff_classify obj = buff_classify.CreateInstance(elem);
			string key = obj.GetKeyInDict();
			_dict_.Add(key, obj);
		}

		_isInited_ = true;
	}

	private static buff_classify CreateInstance(string[] objArr) {
		buff_classify obj = new buff_classify();
        // Reads five columns in fixed order: name, icon, chart text, type and show icon. Only
        // column 3 is parsed as an int.
        obj.buff_name = string.Intern(CSVParser.GetAsString(objArr[0]));
        obj.buff_icon = string.Intern(CSVParser.GetAsString(objArr[1]));
        obj.belong_to_chart = string.Intern(CSVParser.GetAsString(objArr[2]));
        obj.buff_type = CSVParser.GetAsInt(objArr[3]);
        obj.show_icon = string.Intern(CSVParser.GetAsString(objArr[4]));
        
		return obj;
	}

	private string GetKeyInDict() {
        return buff_name.ToString();
	}

	public delegate bool buff_classifyFilter(buff_classify obj);

	/// <summary>
	/// Walks every stored entry, including those from AddInstance, and returns a new list of the
	/// ones the filter accepts. The list is empty when none match, and its order follows the
	/// dictionary's enumeration.
	/// </summary>
	public static List<buff_classify> Find(buff_classifyFilter filter) {
		List<buff_classify> result = new List<buff_classify> ();

		foreach(KeyValuePair<string, buff_classify> pair in _dict_) {
			if (filter (pair.Value)) {
				result.Add(pair.Value);
			}
		}
		return result;
	}
    
		public static bool HasInstance(string buff_name) {
		string DictKey = buff_name.ToString ();
		return _dict_.ContainsKey (DictKey);
	}

	public static void AddInstance(buff_classify obj) {
		string key = obj.GetKeyInDict();
		if(_dict_.ContainsKey(key))
		{
			Debug.LogWarning("在名为buff_classify的GDS文件中已经存在: " + key);
			return;
		}
		_dict_.Add(key, obj);
	}
    
		public static buff_classify GetInstance(string buff_name) {
		if (!_isInited_) {
			return null;
		}
		string DictKey = buff_name.ToString ();
		buff_classify obj = null;
		if (!_dict_.TryGetValue (DictKey, out obj)) {
			throw new System.Exception ("在名为buff_classify的GDS文件中没有发现key : " + DictKey);
		}
		return obj;
	}

	public static int GetCount() {
		return _dict_.Count;
	}
}
}
