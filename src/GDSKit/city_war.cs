/*
 * Loads city_war rows keyed by city_war_id into a static dictionary. Each row mixes plain int
 * columns with three special cells: a list of ints, an interned icon string, and a two-part struct
 * cell. CreateInstance reads the columns strictly by position from 0 to 12. Initialize must
 * succeed before GetInstance returns rows. The objects it hands back are the shared stored
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class city_war
	{
		private static Dictionary<string, city_war> _dict_ = new Dictionary<string, city_war>();

		private static bool _isInited_ = false;

		public delegate bool city_warFilter(city_war obj);

		public int city_war_id;
		public int city_type;
		public int city_level;
		public int city_form;
		public int city_influence;
		public int city_defense;
		/// <summary>
		/// This list is created with the object, so an empty list cell leaves it empty, never null.
		/// </summary>
		public List<int> city_depand = new List<int>();
		public int city_base_buff;
		public string city_buff_icon;

		/// <summary>
		/// Holds the two parts of one struct cell: type from the first part and id from the second.
		/// </summary>
		public class composed_city_skill_buff_id
		{
			public int type;
			public int id;
		}

		public composed_city_skill_buff_id city_skill_buff_id;
		public int city_war_belong_area;
		public int x_coordinate;
		public int y_coordinate;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				city_war obj = CreateInstance(objArr);
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static city_war CreateInstance(string[] objArr)
		{
			city_war obj = new city_war();
			obj.city_war_id = CSVParser.GetAsInt(objArr[0]);
			obj.city_type = CSVParser.GetAsInt(objArr[1]);
			obj.city_level = CSVParser.GetAsInt(objArr[2]);
			obj.city_form = CSVParser.GetAsInt(objArr[3]);
			obj.city_influence = CSVParser.GetAsInt(objArr[4]);
			obj.city_defense = CSVParser.GetAsInt(objArr[5]);
			// Each meta element is parsed as an int and appended in cell order, so duplicate
			// values are kept.
			foreach (string meta in CSVParser.GetAsMetaArray(objArr[6]))
			{
				obj.city_depand.Add(CSVParser.GetAsInt(meta));
			}
			obj.city_base_buff = CSVParser.GetAsInt(objArr[7]);
			obj.city_buff_icon = string.Intern(CSVParser.GetAsString(objArr[8]));
			// Only indices 0 and 1 are read. A struct cell with fewer than two parts makes the
			// array access throw, and parts beyond the second are ignored.
			string[] city_skill_buff_id_data = CSVParser.GetAsStructData(objArr[9]);
			obj.city_skill_buff_id = new composed_city_skill_buff_id();
			obj.city_skill_buff_id.type = CSVParser.GetAsInt(city_skill_buff_id_data[0]);
			obj.city_skill_buff_id.id = CSVParser.GetAsInt(city_skill_buff_id_data[1]);
			// Columns 10 to 12 follow the struct column, so every row needs at least thirteen
			// cells.
			obj.city_war_belong_area = CSVParser.GetAsInt(objArr[10]);
			obj.x_coordinate = CSVParser.GetAsInt(objArr[11]);
			obj.y_coordinate = CSVParser.GetAsInt(objArr[12]);
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(city_war_id);
		}

		private static string MakeKey(int city_war_id)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(city_war_id);
			return keyBuilder.ToString();
		}

		public static List<city_war> Find(city_warFilter filter)
		{
			List<city_war> tmpList = new List<city_war>();
			foreach (KeyValuePair<string, city_war> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(int city_war_id)
		{
			return _dict_.ContainsKey(MakeKey(city_war_id));
		}

		public static city_war GetInstance(int city_war_id)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(city_war_id);
			city_war instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file city_war has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
