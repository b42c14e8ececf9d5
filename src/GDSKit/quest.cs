/*
 * Loads the quest table into memory, one instance per row, and serves lookups by quest_id from a
 * static dictionary that every static member shares. Initialize hands each row to CreateInstance
 * and keys the result by its quest_id rendered as text. Only after all rows are stored does it set
 * the flag that GetInstance checks. HasInstance, GetInstance and AddInstance build the same text
 * key from an int, so quest 1001 is stored and found as "1001".
 */
using System;
using System.Collections.Generic;

namespace GDSKit
{
	public sealed class quest
	{
		/// <summary>
		/// One reward entry taken from an element of cell 13, whose three parts fill these fields
		/// in declaration order.
		/// </summary>
		public class composed_drop_content
		{
			public int drop_type;

			public string drop_name;

			public int drop_quantity;
		}

		public delegate bool questFilter(quest obj);

		public int quest_id;

		public string quest_name;

		public string quest_icon;

		public string quest_npc;

		public int quest_order;

		public int is_guide;

		public int quest_dependence;

		public string quest_sort;

		public string quest_type;

		public string quest_target;

		public int quest_target_param1;

		public int quest_target_param2;

		public int quest_reward_exp;

		public composed_drop_content[] drop_content;

		private static Dictionary<string, quest> _dict_ = new Dictionary<string, quest>();

		private static bool _isInited_;

		/// <summary>
		/// Once one full pass succeeds, later calls return at once. A repeated quest_id makes
		/// Dictionary.Add throw, which leaves the earlier rows stored and the flag false.
		/// </summary>
		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] datum in data)
			{
				quest quest = CreateInstance(datum);
				string keyInDict = quest.GetKeyInDict();
				_dict_.Add(keyInDict, quest);
			}
			_isInited_ = true;
		}

		/// <summary>
		/// Reads cells 0 to 13 by fixed position, so each row needs at least 14 cells. Text goes
		/// through string.Intern so equal strings across rows share one instance.
		/// </summary>
		private static quest CreateInstance(string[] objArr)
		{
			quest quest = new quest();
			quest.quest_id = CSVParser.GetAsInt(objArr[0]);
			quest.quest_name = string.Intern(CSVParser.GetAsString(objArr[1]));
			quest.quest_icon = string.Intern(CSVParser.GetAsString(objArr[2]));
			quest.quest_npc = string.Intern(CSVParser.GetAsString(objArr[3]));
			quest.quest_order = CSVParser.GetAsInt(objArr[4]);
			quest.is_guide = CSVParser.GetAsInt(objArr[5]);
			quest.quest_dependence = CSVParser.GetAsInt(objArr[6]);
			quest.quest_sort = string.Intern(CSVParser.GetAsString(objArr[7]));
			quest.quest_type = string.Intern(CSVParser.GetAsString(objArr[8]));
			quest.quest_target = string.Intern(CSVParser.GetAsString(objArr[9]));
			quest.quest_target_param1 = CSVParser.GetAsInt(objArr[10]);
			quest.quest_target_param2 = CSVParser.GetAsInt(objArr[11]);
			quest.quest_reward_exp = CSVParser.GetAsInt(objArr[12]);
			string[] asStructArray = CSVParser.GetAsStructArray(objArr[13]);
			// Sized to the element count the parser returns, so a row with no elements gets an
			// empty drop_content array.
			quest.drop_content = new composed_drop_content[asStructArray.Length];
			for (int i = 0; i < asStructArray.Length; i++)
			{
				composed_drop_content composed_drop_content = new composed_drop_content();
				string[] asMetaArray = CSVParser.GetAsMetaArray(asStructArray[i]);
				composed_drop_content.drop_type = CSVParser.GetAsInt(asMetaArray[0]);
				composed_drop_content.drop_name = string.Intern(CSVParser.GetAsString(asMetaArray[1]));
				composed_drop_content.drop_quantity = CSVParser.GetAsInt(asMetaArray[2]);
				quest.drop_content[i] = composed_drop_content;
			}
			return quest;
		}

		private string GetKeyInDict()
		{
			return quest_id.ToString();
		}

		public static List<quest> Find(questFilter filter)
		{
			List<quest> list = new List<quest>();
			foreach (KeyValuePair<string, quest> item in _dict_)
			{
				if (filter(item.Value))
				{
					list.Add(item.Value);
				}
			}
			return list;
		}

		public static bool HasInstance(int quest_id)
		{
			string key = quest_id.ToString();
			return _dict_.ContainsKey(key);
		}

		public static void AddInstance(quest obj)
		{
			string keyInDict = obj.GetKeyInDict();
			if (_dict_.ContainsKey(keyInDict))
			{
				UnityEngine.Debug.LogWarning("在名为" + nameof(quest) + "的GDS文件中已经存在: " + keyInDict);
			}
			else
			{
				_dict_.Add(keyInDict, obj);
			}
		}

		/// <summary>
		/// Returns null until Initialize has finished, even for quests added by AddInstance. After
		/// that, an id that is not stored throws rather than returning null.
		/// </summary>
		public static quest GetInstance(int quest_id)
		{
			if (!_isInited_)
			{
				return null;
			}
			string key = quest_id.ToString();
			quest value = null;
			if (!_dict_.TryGetValue(key, out value))
			{
				throw new Exception("在名为quest的GDS文件中没有发现key : " + key);
			}
			return value;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
