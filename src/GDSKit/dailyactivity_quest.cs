/*
 * Stores daily activity rows in a static dictionary keyed by name, and each row has a name, an
 * icon, several int settings and a reward list. Initialize parses the rows once through
 * CreateInstance and adds them, and a second call is ignored. GetInstance and HasInstance look
 * rows up by name, Find scans all rows, and AddInstance inserts rows that are not yet present.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GDSKit
{
	public sealed class dailyactivity_quest
	{
		//以下自动生成，请勿手动编辑
		public string  dailyactivity_name;
		public string  dailyactivity_icon;
		public int  dailyactivity_order;
		public int  dailyactivity_guideable;
		public int  dailyactivity_maxcount;
		public int  dailyactivity_score;
		public int  unlock_player_level;
		/// <summary>
		/// Built from column 7, the last of the eight cells each row needs.
		/// </summary>
		public composed_dailyactivity_reward[] dailyactivity_reward;
	public class composed_dailyactivity_reward
	{
		public int reward_type;
		public string reward_name;
		public int reward_quantity;
	}

		#region _dict_
		private static Dictionary<string, dailyactivity_quest> _dict_ = new Dictionary<string, dailyactivity_quest>();
		private static bool _isInited_ = false;
		/// <summary>
		/// Entries placed through AddInstance before this call share _dict_, so a data row with the
		/// same name makes Add throw here.
		/// </summary>
		public static void Initialize(List<string[]> data)
		{
			if(_isInited_)
			{
				return;
			}
			foreach(string[] objArr in data)
			{
				dailyactivity_quest obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				_dict_.Add(key, obj);
			}
			_isInited_ = true;
		}
		private static dailyactivity_quest CreateInstance(string[] objArr)
		{
			dailyactivity_quest obj = new dailyactivity_quest();
			obj.dailyactivity_name = string.Intern(CSVParser.GetAsString(objArr[0]));
			obj.dailyactivity_icon = string.Intern(CSVParser.GetAsString(objArr[1]));
			// Columns 2 to 6 are read as ints in fixed order, and the values are kept as parsed
			// with no range checks here.
			obj.dailyactivity_order = CSVParser.GetAsInt(objArr[2]);
			obj.dailyactivity_guideable = CSVParser.GetAsInt(objArr[3]);
			obj.dailyactivity_maxcount = CSVParser.GetAsInt(objArr[4]);
			obj.dailyactivity_score = CSVParser.GetAsInt(objArr[5]);
			obj.unlock_player_level = CSVParser.GetAsInt(objArr[6]);
			// Each entry of column 7 becomes one composed_dailyactivity_reward. Its type, interned
			// name and quantity come from fields 0, 1 and 2.
			string[] strArr_7 = CSVParser.GetAsStructArray(objArr[7]);
			obj.dailyactivity_reward = new composed_dailyactivity_reward[strArr_7.Length];
			for(int i = 0; i < strArr_7.Length; i++)
			{
				composed_dailyactivity_reward item = new composed_dailyactivity_reward();
				string[] strArr_8 = CSVParser.GetAsMetaArray(strArr_7[i]);
				item.reward_type = CSVParser.GetAsInt(strArr_8[0]);
				item.reward_name = string.Intern(CSVParser.GetAsString(strArr_8[1]));
				item.reward_quantity = CSVParser.GetAsInt(strArr_8[2]);
				obj.dailyactivity_reward[i] = item;
			}
			return obj;
		}
		private string GetKeyInDict()
		{
			return dailyactivity_name.ToString();
		}
		public delegate bool dailyactivity_questFilter(dailyactivity_quest obj);
		/// <summary>
		/// The filter is called once per stored row. A null filter throws NullReferenceException on
		/// the first row, and an empty dictionary gives an empty list without calling it.
		/// </summary>
		public static List<dailyactivity_quest> Find(dailyactivity_questFilter filter)
		{
			List<dailyactivity_quest> list = new List<dailyactivity_quest>();
			foreach(var item in _dict_)
			{
				if(filter(item.Value))
				{
					list.Add(item.Value);
				}
			}
			return list;
		}
		public static bool HasInstance(string dailyactivity_name)
		{
			string key = dailyactivity_name.ToString();
			return _dict_.ContainsKey(key);
		}
		public static void AddInstance(dailyactivity_quest obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				Debug.LogWarning("在名为dailyactivity_quest的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}
		public static dailyactivity_quest GetInstance(string dailyactivity_name)
		{
			if(!_isInited_)
			{
				return null;
			}
			string key = dailyactivity_name.ToString();
			dailyactivity_quest ret = null;
			if(!_dict_.TryGetValue(key, out ret))
			{
				throw new System.Exception("在名为dailyactivity_quest的GDS文件中没有发现key : " + key );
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
