/*
 * Holds the border-fortress score table, where each row gives a quest type, a count and a
 * completion score. Rows are stored once in a static dictionary keyed by quest_type. Initialize
 * fills it through CreateInstance and GetKeyInDict, and the lookup methods read the same
 * dictionary afterwards.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GDSKit {
//border_fortress_score 玩家边境城堡积分配置表 
public sealed class border_fortress_score {

    public string quest_type;	//任务events_table的type字段
    public int count;	//次数
    public int complete_score;	//完成分数
    

	private static Dictionary<string, border_fortress_score> _dict_ = new Dictionary<string, border_fortress_score> ();
	private static bool _isInited_ = false;

	/// <summary>
	/// Runs only once. Rows that share a quest_type make Dictionary.Add throw, and _isInited_ then
	/// stays false.
	/// </summary>
	public static void Initialize(List<string[]> data) {
		if (_isInited_) {
			return;
		}

		foreach (string[] elem in data) {
			border_fortress_score obj = border_fortress_score.CreateInstance(elem);
			string key = obj.GetKeyInDict();
			_dict_.Add(key, obj);
		}

		_isInited_ = true;
	}

	private static border_fortress_score CreateInstance(string[] objArr) {
		border_fortress_score obj = new border_fortress_score();
        // Strings are interned, so equal quest_type values share one string instance.
        obj.quest_type = string.Intern(CSVParser.GetAsString(objArr[0]));
        obj.count = CSVParser.GetAsInt(objArr[1]);
        obj.complete_score = CSVParser.GetAsInt(objArr[2]);
        
		return obj;
	}

	private string GetKeyInDict() {
        return quest_type.ToString();
	}

	public delegate bool border_fortress_scoreFilter(border_fortress_score obj);

	public static List<border_fortress_score> Find(border_fortress_scoreFilter filter) {
		List<border_fortress_score> result = new List<border_fortress_score> ();

		foreach(KeyValuePair<string, border_fortress_score> pair in _dict_) {
			if (filter (pair.Value)) {
				result.Add(pair.Value);
			}
		}
		return result;
	}
    
		public static bool HasInstance(string quest_type) {
		string DictKey = quest_type.ToString ();
		return _dict_.ContainsKey (DictKey);
	}

	public static void AddInstance(border_fortress_score obj) {
		string key = obj.GetKeyInDict();
		if(_dict_.ContainsKey(key))
		{
			Debug.LogWarning("在名为border_fortress_score的GDS文件中已经存在: " + key);
			return;
		}
		_dict_.Add(key, obj);
	}
    
		/// <summary>
		/// Returns null before Initialize, even for a key added through AddInstance. After
		/// Initialize, a missing quest_type throws instead of returning null.
		/// </summary>
		public static border_fortress_score GetInstance(string quest_type) {
		if (!_isInited_) {
			return null;
		}
		string DictKey = quest_type.ToString ();
		border_fortress_score obj = null;
		if (!_dict_.TryGetValue (DictKey, out obj)) {
			throw new System.Exception ("在名为border_fortress_score的GDS文件中没有发现key : " + DictKey);
		}
		return obj;
	}

	public static int GetCount() {
		return _dict_.Count;
	}
}
}
