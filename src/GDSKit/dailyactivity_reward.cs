/*
 * Holds reward tiers in a static dictionary keyed by the tier name, and each tier has a name, a
 * required score, an icon and a list of reward contents. Initialize runs CreateInstance on every
 * row and stores the results once. GetInstance finds a tier by name, and Find returns the tiers
 * that satisfy a caller's delegate.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GDSKit
{
	public sealed class dailyactivity_reward
	{
		//以下自动生成，请勿手动编辑
		public string  dailyactivity_reward_name;
		public int  need_dailyactivity_score;
		public string  dailyactivity_reward_icon;
		/// <summary>
		/// Holds one element per entry in column 3. Each element keeps the type, interned name and
		/// quantity read from the entry's fields 0, 1 and 2.
		/// </summary>
		public composed_dailyactivity_reward_content[] dailyactivity_reward_content;
	public class composed_dailyactivity_reward_content
	{
		public int reward_type;
		public string reward_name;
		public int item_quantity;
	}

		#region _dict_
		private static Dictionary<string, dailyactivity_reward> _dict_ = new Dictionary<string, dailyactivity_reward>();
		private static bool _isInited_ = false;
		public static void Initialize(List<string[]> data)
		{
			if(_isInited_)
			{
				return;
			}
			foreach(string[] objArr in data)
			{
				dailyactivity_reward obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				_dict_.Add(key, obj);
			}
			_isInited_ = true;
		}
		private static dailyactivity_reward CreateInstance(string[] objArr)
		{
			dailyactivity_reward obj = new dailyactivity_reward();
			obj.dailyactivity_reward_name = string.Intern(CSVParser.GetAsString(objArr[0]));
			// Column 1 is parsed as an int and column 3 holds the contents, so every row needs at
			// least four cells.
			obj.need_dailyactivity_score = CSVParser.GetAsInt(objArr[1]);
			obj.dailyactivity_reward_icon = string.Intern(CSVParser.GetAsString(objArr[2]));
			string[] strArr_3 = CSVParser.GetAsStructArray(objArr[3]);
			obj.dailyactivity_reward_content = new composed_dailyactivity_reward_content[strArr_3.Length];
			for(int i = 0; i < strArr_3.Length; i++)
			{
				composed_dailyactivity_reward_content item = new composed_dailyactivity_reward_content();
				string[] strArr_4 = CSVParser.GetAsMetaArray(strArr_3[i]);
				item.reward_type = CSVParser.GetAsInt(strArr_4[0]);
				item.reward_name = string.Intern(CSVParser.GetAsString(strArr_4[1]));
				item.item_quantity = CSVParser.GetAsInt(strArr_4[2]);
				obj.dailyactivity_reward_content[i] = item;
			}
			return obj;
		}
		private string GetKeyInDict()
		{
			return dailyactivity_reward_name.ToString();
		}
		public delegate bool dailyactivity_rewardFilter(dailyactivity_reward obj);
		/// <summary>
		/// Results come in dictionary enumeration order, not sorted by score, so callers that need
		/// an order have to sort the returned list.
		/// </summary>
		public static List<dailyactivity_reward> Find(dailyactivity_rewardFilter filter)
		{
			List<dailyactivity_reward> list = new List<dailyactivity_reward>();
			foreach(var item in _dict_)
			{
				if(filter(item.Value))
				{
					list.Add(item.Value);
				}
			}
			return list;
		}
		public static bool HasInstance(string dailyactivity_reward_name)
		{
			string key = dailyactivity_reward_name.ToString();
			return _dict_.ContainsKey(key);
		}
		/// <summary>
		/// A tier whose name already exists is not replaced. The call logs a warning and returns,
		/// keeping the first object.
		/// </summary>
		public static void AddInstance(dailyactivity_reward obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				Debug.LogWarning("在名为dailyactivity_reward的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}
		public static dailyactivity_reward GetInstance(string dailyactivity_reward_name)
		{
			if(!_isInited_)
			{
				return null;
			}
			string key = dailyactivity_reward_name.ToString();
			dailyactivity_reward ret = null;
			// A name that is absent after initialization throws System.Exception with the key in
			// its message.
			if(!_dict_.TryGetValue(key, out ret))
			{
				throw new System.Exception("在名为dailyactivity_reward的GDS文件中没有发现key : " + key );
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
