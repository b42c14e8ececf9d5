/*
 * Maps integer buff ids to a buff type name and a float value. Keys are stored as the decimal
 * string of buff_id, and every int-taking method converts its argument the same way before it
 * looks up the static dictionary.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GDSKit {
//buff_table buff表 
public sealed class buff_table {

    public int buff_id;	//buff_id
    public string buff_type;	//buff类型
    public float buff_value;	//buff数值
    

	private static Dictionary<string, buff_table> _dict_ = new Dictionary<string, buff_table> ();
	private static bool _isInited_ = false;

	public static void Initialize(List<string[]> data) {
		if (_isInited_) {
			return;
		}

		foreach (string[] elem in data) {
			buff_table obj = buff_table.CreateInstance(elem);
			string key = obj.GetKeyInDict();
			_dict_.Add(key, obj);
		}

		_isInited_ = true;
	}

	private static buff_table CreateInstance(string[] objArr) {
		buff_table obj = new buff_table();
        obj.buff_id = CSVParser.GetAsInt(objArr[0]);
        obj.buff_type = string.Intern(CSVParser.GetAsString(objArr[1]));
        // Column 2 goes through CSVParser.GetAsFloat, unlike the int and string columns before it.
        obj.buff_value = CSVParser.GetAsFloat(objArr[2]);
        
		return obj;
	}

	/// <summary>
	/// buff_id 1001 gives the key "1001", the same string that HasInstance(1001) and
	/// GetInstance(1001) build.
	/// </summary>
	private string GetKeyInDict() {
        return buff_id.ToString();
	}

	public delegate bool buff_tableFilter(buff_table obj);

	public static List<buff_table> Find(buff_tableFilter filter) {
		List<buff_table> result = new List<buff_table> ();

		foreach(KeyValuePair<string, buff_table> pair in _dict_) {
			if (filter (pair.Value)) {
				result.Add(pair.Value);
			}
		}
		return result;
	}
    
		public static bool HasInstance(int buff_id) {
		string DictKey = buff_id.ToString ();
		return _dict_.ContainsKey (DictKey);
	}

	/// <summary>
	/// When the id is already taken, this logs a warning and keeps the existing entry. It also
	/// works before Initialize, but a later Initialize row with the same id then makes
	/// Dictionary.Add throw.
	/// </summary>
	public static void AddInstance(buff_table obj) {
		string key = obj.GetKeyInDict();
		if(_dict_.ContainsKey(key))
		{
			Debug.LogWarning("在名为buff_table的GDS文件中已经存在: " + key);
			return;
		}
		_dict_.Add(key, obj);
	}
    
		public static buff_table GetInstance(int buff_id) {
		if (!_isInited_) {
			return null;
		}
		string DictKey = buff_id.ToString ();
		buff_table obj = null;
		if (!_dict_.TryGetValue (DictKey, out obj)) {
			throw new System.Exception ("在名为buff_table的GDS文件中没有发现key : " + DictKey);
		}
		return obj;
	}

	public static int GetCount() {
		return _dict_.Count;
	}
}
}
