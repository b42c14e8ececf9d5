/*
 * Loads score rewards keyed by goal_step as text, each step holding a list of rewards. Initialize
 * parses all rows once, and lookups by step then go through the shared static dictionary.
 */
using System;
using System.Collections.Generic;

namespace GDSKit
{
	public sealed class seven_days_score_reward
	{
		/// <summary>
		/// Same shape as the quest reward entry but a separate nested type, so instances of the two
		/// are not interchangeable.
		/// </summary>
		public class composed_seven_days_reward
		{
			public int type;

			public string name;

			public int count;
		}

		public delegate bool seven_days_score_rewardFilter(seven_days_score_reward obj);

		public int goal_step;

		public composed_seven_days_reward[] seven_days_reward;

		private static Dictionary<string, seven_days_score_reward> _dict_ = new Dictionary<string, seven_days_score_reward>();

		private static bool _isInited_;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] datum in data)
			{
				seven_days_score_reward seven_days_score_reward = CreateInstance(datum);
				string keyInDict = seven_days_score_reward.GetKeyInDict();
				_dict_.Add(keyInDict, seven_days_score_reward);
			}
			_isInited_ = true;
		}

		/// <summary>
		/// Reads only cells 0 and 1: the step and its reward list.
		/// </summary>
		private static seven_days_score_reward CreateInstance(string[] objArr)
		{
			seven_days_score_reward seven_days_score_reward = new seven_days_score_reward();
			seven_days_score_reward.goal_step = CSVParser.GetAsInt(objArr[0]);
			// Each element of cell 1 becomes one reward, its parts giving type, name and count in
			// that order. No elements give an empty array.
			string[] asStructArray = CSVParser.GetAsStructArray(objArr[1]);
			seven_days_score_reward.seven_days_reward = new composed_seven_days_reward[asStructArray.Length];
			for (int i = 0; i < asStructArray.Length; i++)
			{
				composed_seven_days_reward composed_seven_days_reward = new composed_seven_days_reward();
				string[] asMetaArray = CSVParser.GetAsMetaArray(asStructArray[i]);
				composed_seven_days_reward.type = CSVParser.GetAsInt(asMetaArray[0]);
				composed_seven_days_reward.name = string.Intern(CSVParser.GetAsString(asMetaArray[1]));
				composed_seven_days_reward.count = CSVParser.GetAsInt(asMetaArray[2]);
				seven_days_score_reward.seven_days_reward[i] = composed_seven_days_reward;
			}
			return seven_days_score_reward;
		}

		private string GetKeyInDict()
		{
			return goal_step.ToString();
		}

		public static List<seven_days_score_reward> Find(seven_days_score_rewardFilter filter)
		{
			List<seven_days_score_reward> list = new List<seven_days_score_reward>();
			foreach (KeyValuePair<string, seven_days_score_reward> item in _dict_)
			{
				if (filter(item.Value))
				{
					list.Add(item.Value);
				}
			}
			return list;
		}

		public static bool HasInstance(int goal_step)
		{
			string key = goal_step.ToString();
			return _dict_.ContainsKey(key);
		}

		/// <summary>
		/// Lets code add a step outside the parsed data. A step already stored stays as it is, and
		/// a warning is logged.
		/// </summary>
		public static void AddInstance(seven_days_score_reward obj)
		{
			string keyInDict = obj.GetKeyInDict();
			if (_dict_.ContainsKey(keyInDict))
			{
				UnityEngine.Debug.LogWarning("在名为" + nameof(seven_days_score_reward) + "的GDS文件中已经存在: " + keyInDict);
			}
			else
			{
				_dict_.Add(keyInDict, obj);
			}
		}

		/// <summary>
		/// A step of 0 is looked up as "0" like any other. Before Initialize the answer is null,
		/// and afterwards a missing step throws.
		/// </summary>
		public static seven_days_score_reward GetInstance(int goal_step)
		{
			if (!_isInited_)
			{
				return null;
			}
			string key = goal_step.ToString();
			seven_days_score_reward value = null;
			if (!_dict_.TryGetValue(key, out value))
			{
				throw new Exception("在名为seven_days_score_reward的GDS文件中没有发现key : " + key);
			}
			return value;
		}

		/// <summary>
		/// Counts rows from Initialize and AddInstance together.
		/// </summary>
		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
