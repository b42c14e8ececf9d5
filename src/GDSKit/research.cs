/*
 * Loads research rows keyed by name plus level, so several levels of one research share a name but
 * stay separate entries. CreateInstance reads fifteen cells and parses a two-part position and two
 * lists of prerequisites into nested objects. Initialize stores each row under the key from
 * GetKeyInDict. HasInstance and GetInstance rebuild that same key from a name and a level, so both
 * sides must join the two the same way.
 */
using System;
using System.Collections.Generic;

namespace GDSKit
{
	public sealed class research
	{
		public class composed_research_position
		{
			public int column;

			public int row;
		}

		public class composed_need_building
		{
			public string name;

			public int lv;
		}

		public class composed_need_research
		{
			public string name;

			public int lv;
		}

		public delegate bool researchFilter(research obj);

		public string research_name;

		public int research_level;

		public string research_sort;

		public composed_research_position research_position;

		public int buff_type;

		public int buff_id;

		public string research_param;

		public int buff_targetid;

		public int buff_triggercondition;

		public int need_food;

		public int need_wood;

		public int need_silver;

		public int need_time;

		public composed_need_building[] need_building;

		public composed_need_research[] need_research;

		private static Dictionary<string, research> _dict_ = new Dictionary<string, research>();

		private static bool _isInited_;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] datum in data)
			{
				research research = CreateInstance(datum);
				string keyInDict = research.GetKeyInDict();
				_dict_.Add(keyInDict, research);
			}
			_isInited_ = true;
		}

		private static research CreateInstance(string[] objArr)
		{
			research research = new research();
			research.research_name = string.Intern(CSVParser.GetAsString(objArr[0]));
			research.research_level = CSVParser.GetAsInt(objArr[1]);
			research.research_sort = string.Intern(CSVParser.GetAsString(objArr[2]));
			// Cell 3 holds the whole position as one structure: its first part is the column and
			// its second the row. Because of this, position data never shifts the later cell
			// indices.
			string[] asStructData = CSVParser.GetAsStructData(objArr[3]);
			research.research_position = new composed_research_position();
			research.research_position.column = CSVParser.GetAsInt(asStructData[0]);
			research.research_position.row = CSVParser.GetAsInt(asStructData[1]);
			// Scalar cells resume at index 4; with both list cells, each row needs 15 cells,
			// indices 0 to 14.
			research.buff_type = CSVParser.GetAsInt(objArr[4]);
			research.buff_id = CSVParser.GetAsInt(objArr[5]);
			research.research_param = string.Intern(CSVParser.GetAsString(objArr[6]));
			research.buff_targetid = CSVParser.GetAsInt(objArr[7]);
			research.buff_triggercondition = CSVParser.GetAsInt(objArr[8]);
			research.need_food = CSVParser.GetAsInt(objArr[9]);
			research.need_wood = CSVParser.GetAsInt(objArr[10]);
			research.need_silver = CSVParser.GetAsInt(objArr[11]);
			research.need_time = CSVParser.GetAsInt(objArr[12]);
			// Cell 13 lists required buildings, and each element splits into a name and a level.
			// No elements give an empty array.
			string[] asStructArray = CSVParser.GetAsStructArray(objArr[13]);
			research.need_building = new composed_need_building[asStructArray.Length];
			for (int i = 0; i < asStructArray.Length; i++)
			{
				composed_need_building composed_need_building = new composed_need_building();
				string[] asMetaArray = CSVParser.GetAsMetaArray(asStructArray[i]);
				composed_need_building.name = string.Intern(CSVParser.GetAsString(asMetaArray[0]));
				composed_need_building.lv = CSVParser.GetAsInt(asMetaArray[1]);
				research.need_building[i] = composed_need_building;
			}
			// Cell 14 is parsed the same way into required research entries, each a name and a
			// level.
			string[] asStructArray2 = CSVParser.GetAsStructArray(objArr[14]);
			research.need_research = new composed_need_research[asStructArray2.Length];
			for (int j = 0; j < asStructArray2.Length; j++)
			{
				composed_need_research composed_need_research = new composed_need_research();
				string[] asMetaArray2 = CSVParser.GetAsMetaArray(asStructArray2[j]);
				composed_need_research.name = string.Intern(CSVParser.GetAsString(asMetaArray2[0]));
				composed_need_research.lv = CSVParser.GetAsInt(asMetaArray2[1]);
				research.need_research[j] = composed_need_research;
			}
			return research;
		}

		/// <summary>
		/// Joins name and level with a caret, so research "archery" at level 3 is keyed
		/// "archery^3".
		/// </summary>
		private string GetKeyInDict()
		{
			return research_name + "^" + research_level;
		}

		/// <summary>
		/// Returns a fresh list on each call, so callers may change it without touching the
		/// dictionary; the entries in it are the stored objects themselves.
		/// </summary>
		public static List<research> Find(researchFilter filter)
		{
			List<research> list = new List<research>();
			foreach (KeyValuePair<string, research> item in _dict_)
			{
				if (filter(item.Value))
				{
					list.Add(item.Value);
				}
			}
			return list;
		}

		public static bool HasInstance(string research_name, int research_level)
		{
			string key = research_name + "^" + research_level;
			return _dict_.ContainsKey(key);
		}

		public static void AddInstance(research obj)
		{
			string keyInDict = obj.GetKeyInDict();
			if (_dict_.ContainsKey(keyInDict))
			{
				UnityEngine.Debug.LogWarning("在名为" + nameof(research) + "的GDS文件中已经存在: " + keyInDict);
			}
			else
			{
				_dict_.Add(keyInDict, obj);
			}
		}

		/// <summary>
		/// Builds the key exactly as GetKeyInDict does. Returns null before Initialize has finished
		/// and throws when the pair is not stored.
		/// </summary>
		public static research GetInstance(string research_name, int research_level)
		{
			if (!_isInited_)
			{
				return null;
			}
			string key = research_name + "^" + research_level;
			research value = null;
			if (!_dict_.TryGetValue(key, out value))
			{
				throw new Exception("在名为research的GDS文件中没有发现key : " + key);
			}
			return value;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
