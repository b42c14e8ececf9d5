/*
 * Holds the rows of a six-column table in a static dictionary keyed by the row's name text.
 * Initialize parses each string[] row through CreateInstance and stores it under the key from
 * GetKeyInDict. GetInstance, HasInstance and Find then read that shared dictionary, and
 * AddInstance can insert extra rows. GetInstance returns null until Initialize has run, so
 * Initialize must come first.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GDSKit
{
	public sealed class daily_quest_pond
	{
		//以下自动生成，请勿手动编辑
		public string  daily_quest_name;
		public string  daily_quest_type;
		public string  daily_quest_target;
		public int  daily_quest_target_param1;
		public int  daily_quest_target_param2;
		public int  daily_quest_weight;

		#region _dict_
		private static Dictionary<string, daily_quest_pond> _dict_ = new Dictionary<string, daily_quest_pond>();
		private static bool _isInited_ = false;
		/// <summary>
		/// Runs only once, and later calls return at once even with different data. A repeated name
		/// in the data makes Dictionary.Add throw, and _isInited_ then stays false.
		/// </summary>
		public static void Initialize(List<string[]> data)
		{
			if(_isInited_)
			{
				return;
			}
			foreach(string[] objArr in data)
			{
				daily_quest_pond obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				_dict_.Add(key, obj);
			}
			_isInited_ = true;
		}
		private static daily_quest_pond CreateInstance(string[] objArr)
		{
			daily_quest_pond obj = new daily_quest_pond();
			// Columns are read by fixed position, 0 to 5, so a row shorter than six cells throws
			// IndexOutOfRangeException. string.Intern makes equal texts share one string instance.
			obj.daily_quest_name = string.Intern(CSVParser.GetAsString(objArr[0]));
			obj.daily_quest_type = string.Intern(CSVParser.GetAsString(objArr[1]));
			obj.daily_quest_target = string.Intern(CSVParser.GetAsString(objArr[2]));
			obj.daily_quest_target_param1 = CSVParser.GetAsInt(objArr[3]);
			obj.daily_quest_target_param2 = CSVParser.GetAsInt(objArr[4]);
			obj.daily_quest_weight = CSVParser.GetAsInt(objArr[5]);
			return obj;
		}
		private string GetKeyInDict()
		{
			return daily_quest_name.ToString();
		}
		public delegate bool daily_quest_pondFilter(daily_quest_pond obj);
		public static List<daily_quest_pond> Find(daily_quest_pondFilter filter)
		{
			List<daily_quest_pond> list = new List<daily_quest_pond>();
			// Visits every stored row in dictionary enumeration order, which need not match data
			// order. It returns a new list, which is empty when nothing matches.
			foreach(var item in _dict_)
			{
				if(filter(item.Value))
				{
					list.Add(item.Value);
				}
			}
			return list;
		}
		public static bool HasInstance(string daily_quest_name)
		{
			string key = daily_quest_name.ToString();
			return _dict_.ContainsKey(key);
		}
		public static void AddInstance(daily_quest_pond obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				Debug.LogWarning("在名为daily_quest_pond的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}
		public static daily_quest_pond GetInstance(string daily_quest_name)
		{
			if(!_isInited_)
			{
				return null;
			}
			string key = daily_quest_name.ToString();
			daily_quest_pond ret = null;
			// After initialization a missing key throws instead of giving null, so call
			// HasInstance first when the name may be absent.
			if(!_dict_.TryGetValue(key, out ret))
			{
				throw new System.Exception("在名为daily_quest_pond的GDS文件中没有发现key : " + key );
			}
			return ret;
		}
		public static int GetCount()
		{
			return _dict_.Count;
		}
	#endregion

	}
}
