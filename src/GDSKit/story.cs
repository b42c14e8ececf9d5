/*
 * Builds story entries keyed by story_id, each with a level requirement, a list of quest ids,
 * three npc/position/word arrays and a reward array, all unpacked from one CSV row. Initialize
 * loads them once into a static dictionary shared by every lookup. CreateInstance does the
 * unpacking, reading the packed columns in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class story
	{
		private static Dictionary<string, story> _dict_ = new Dictionary<string, story>();

		private static bool _isInited_ = false;

		public delegate bool storyFilter(story obj);

		public int story_id;
		public int need_play_level;
		public List<int> quest_id = new List<int>();

		/// <summary>
		/// Same shape as the complete and end records but a separate type, so values cannot be
		/// assigned across the three arrays.
		/// </summary>
		public class composed_story_beginning_fte
		{
			public string npc;
			public int position;
			public int word;
		}

		public composed_story_beginning_fte[] story_beginning_fte;

		public class composed_story_complete_fte
		{
			public string npc;
			public int position;
			public int word;
		}

		public composed_story_complete_fte[] story_complete_fte;

		public class composed_story_end_fte
		{
			public string npc;
			public int position;
			public int word;
		}

		public composed_story_end_fte[] story_end_fte;

		/// <summary>
		/// Reward fields come from the packed cell in the order type, name, quantity, unlike the
		/// npc records, which start with the name.
		/// </summary>
		public class composed_story_reward
		{
			public int reward_type;
			public string reward_name;
			public int reward_quantity;
		}

		public composed_story_reward[] story_reward;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				story obj = CreateInstance(objArr);
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static story CreateInstance(string[] objArr)
		{
			story obj = new story();
			obj.story_id = CSVParser.GetAsInt(objArr[0]);
			obj.need_play_level = CSVParser.GetAsInt(objArr[1]);
			// Column 2 gives the quest ids as ints in source order. The list exists from the field
			// initializer, so an empty cell leaves it empty.
			foreach (string meta in CSVParser.GetAsMetaArray(objArr[2]))
			{
				obj.quest_id.Add(CSVParser.GetAsInt(meta));
			}
			// Columns 3, 4 and 5 each hold a struct array, and every struct is split into at least
			// three parts: npc, position, word.
			string[] story_beginning_fte_data = CSVParser.GetAsStructArray(objArr[3]);
			obj.story_beginning_fte = new composed_story_beginning_fte[story_beginning_fte_data.Length];
			// Each array is sized from its split, so index i always matches the i-th struct in the
			// cell.
			for (int i = 0; i < story_beginning_fte_data.Length; i++)
			{
				string[] parts = CSVParser.GetAsMetaArray(story_beginning_fte_data[i]);
				composed_story_beginning_fte val = new composed_story_beginning_fte();
				val.npc = string.Intern(CSVParser.GetAsString(parts[0]));
				val.position = CSVParser.GetAsInt(parts[1]);
				val.word = CSVParser.GetAsInt(parts[2]);
				obj.story_beginning_fte[i] = val;
			}
			string[] story_complete_fte_data = CSVParser.GetAsStructArray(objArr[4]);
			obj.story_complete_fte = new composed_story_complete_fte[story_complete_fte_data.Length];
			for (int i = 0; i < story_complete_fte_data.Length; i++)
			{
				string[] parts = CSVParser.GetAsMetaArray(story_complete_fte_data[i]);
				composed_story_complete_fte val = new composed_story_complete_fte();
				val.npc = string.Intern(CSVParser.GetAsString(parts[0]));
				val.position = CSVParser.GetAsInt(parts[1]);
				val.word = CSVParser.GetAsInt(parts[2]);
				obj.story_complete_fte[i] = val;
			}
			string[] story_end_fte_data = CSVParser.GetAsStructArray(objArr[5]);
			obj.story_end_fte = new composed_story_end_fte[story_end_fte_data.Length];
			for (int i = 0; i < story_end_fte_data.Length; i++)
			{
				string[] parts = CSVParser.GetAsMetaArray(story_end_fte_data[i]);
				composed_story_end_fte val = new composed_story_end_fte();
				val.npc = string.Intern(CSVParser.GetAsString(parts[0]));
				val.position = CSVParser.GetAsInt(parts[1]);
				val.word = CSVParser.GetAsInt(parts[2]);
				obj.story_end_fte[i] = val;
			}
			// Column 6 is the reward array, so a row needs at least seven columns.
			string[] story_reward_data = CSVParser.GetAsStructArray(objArr[6]);
			obj.story_reward = new composed_story_reward[story_reward_data.Length];
			for (int i = 0; i < story_reward_data.Length; i++)
			{
				string[] parts = CSVParser.GetAsMetaArray(story_reward_data[i]);
				composed_story_reward val = new composed_story_reward();
				val.reward_type = CSVParser.GetAsInt(parts[0]);
				val.reward_name = string.Intern(CSVParser.GetAsString(parts[1]));
				val.reward_quantity = CSVParser.GetAsInt(parts[2]);
				obj.story_reward[i] = val;
			}
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(story_id);
		}

		/// <summary>
		/// Turns the id into its decimal text, so 7 becomes "7", the same form Initialize stored.
		/// </summary>
		private static string MakeKey(int story_id)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(story_id);
			return keyBuilder.ToString();
		}

		public static List<story> Find(storyFilter filter)
		{
			List<story> tmpList = new List<story>();
			foreach (KeyValuePair<string, story> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(int story_id)
		{
			return _dict_.ContainsKey(MakeKey(story_id));
		}

		/// <summary>
		/// Null until the first Initialize finishes; after that, an unknown story_id throws with
		/// the key in the message.
		/// </summary>
		public static story GetInstance(int story_id)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(story_id);
			story instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file story has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
