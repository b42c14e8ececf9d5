/*
 * Stores the seven-day quest reward table, one instance per row keyed by its id as text.
 * CreateInstance reads six scalar cells and a reward list from cell 6, splitting each reward into
 * type, name and count. Initialize fills the shared dictionary once and sets the flag GetInstance
 * checks. AddInstance, Find, HasInstance and GetCount use the same dictionary at any time.
 */
using System;
using System.Collections.Generic;

namespace GDSKit
{
	public sealed class seven_days_quest_reward
	{
		/// <summary>
		/// One reward: parts 0, 1 and 2 of an element become type, name and count. An element with
		/// fewer than three parts makes CreateInstance throw.
		/// </summary>
		public class composed_seven_days_reward
		{
			public int type;

			public string name;

			public int count;
		}

		public delegate bool seven_days_quest_rewardFilter(seven_days_quest_reward obj);

		public int id;

		public int unlock;

		public string category;

		public string type;

		public int sub_type;

		public int target_value;

		public composed_seven_days_reward[] seven_days_reward;

		private static Dictionary<string, seven_days_quest_reward> _dict_ = new Dictionary<string, seven_days_quest_reward>();

		private static bool _isInited_;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] datum in data)
			{
				seven_days_quest_reward seven_days_quest_reward = CreateInstance(datum);
				string keyInDict = seven_days_quest_reward.GetKeyInDict();
				_dict_.Add(keyInDict, seven_days_quest_reward);
			}
			_isInited_ = true;
		}

		private static seven_days_quest_reward CreateInstance(string[] objArr)
		{
			seven_days_quest_reward seven_days_quest_reward = new seven_days_quest_reward();
			// Cells are read by fixed index, 0 to 6, so a row with fewer than seven cells throws.
			seven_days_quest_reward.id = CSVParser.GetAsInt(objArr[0]);
			seven_days_quest_reward.unlock = CSVParser.GetAsInt(objArr[1]);
			seven_days_quest_reward.category = string.Intern(CSVParser.GetAsString(objArr[2]));
			seven_days_quest_reward.type = string.Intern(CSVParser.GetAsString(objArr[3]));
			seven_days_quest_reward.sub_type = CSVParser.GetAsInt(objArr[4]);
			seven_days_quest_reward.target_value = CSVParser.GetAsInt(objArr[5]);
			// The reward array keeps the element order of cell 6, so index 0 is the first listed
			// reward.
			string[] asStructArray = CSVParser.GetAsStructArray(objArr[6]);
			seven_days_quest_reward.seven_days_reward = new composed_seven_days_reward[asStructArray.Length];
			for (int i = 0; i < asStructArray.Length; i++)
			{
				composed_seven_days_reward composed_seven_days_reward = new composed_seven_days_reward();
				string[] asMetaArray = CSVParser.GetAsMetaArray(asStructArray[i]);
				composed_seven_days_reward.type = CSVParser.GetAsInt(asMetaArray[0]);
				composed_seven_days_reward.name = string.Intern(CSVParser.GetAsString(asMetaArray[1]));
				composed_seven_days_reward.count = CSVParser.GetAsInt(asMetaArray[2]);
				seven_days_quest_reward.seven_days_reward[i] = composed_seven_days_reward;
			}
			return seven_days_quest_reward;
		}

		private string GetKeyInDict()
		{
			return id.ToString();
		}

		/// <summary>
		/// The filter runs once per stored row. A filter that throws stops the scan, and no list is
		/// returned.
		/// </summary>
		public static List<seven_days_quest_reward> Find(seven_days_quest_rewardFilter filter)
		{
			List<seven_days_quest_reward> list = new List<seven_days_quest_reward>();
			foreach (KeyValuePair<string, seven_days_quest_reward> item in _dict_)
			{
				if (filter(item.Value))
				{
					list.Add(item.Value);
				}
			}
			return list;
		}

		public static bool HasInstance(int id)
		{
			string key = id.ToString();
			return _dict_.ContainsKey(key);
		}

		public static void AddInstance(seven_days_quest_reward obj)
		{
			string keyInDict = obj.GetKeyInDict();
			if (_dict_.ContainsKey(keyInDict))
			{
				UnityEngine.Debug.LogWarning("在名为" + nameof(seven_days_quest_reward) + "的GDS文件中已经存在: " + keyInDict);
			}
			else
			{
				_dict_.Add(keyInDict, obj);
			}
		}

		/// <summary>
		/// For id 12 this looks up "12". It returns null before Initialize completes and throws
		/// when no such id is stored.
		/// </summary>
		public static seven_days_quest_reward GetInstance(int id)
		{
			if (!_isInited_)
			{
				return null;
			}
			string key = id.ToString();
			seven_days_quest_reward value = null;
			if (!_dict_.TryGetValue(key, out value))
			{
				throw new Exception("在名为seven_days_quest_reward的GDS文件中没有发现key : " + key);
			}
			return value;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
