/*
 * Stores city_building rows under a key made from both name and level, so one name can have one
 * row per level. Costs are read as floats and time as an int. Initialize must run before
 * GetInstance. GetInstance and HasInstance both need the name and the level to build the lookup
 * key.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class city_building
	{
		private static Dictionary<string, city_building> _dict_ = new Dictionary<string, city_building>();

		private static bool _isInited_ = false;

		public delegate bool city_buildingFilter(city_building obj);

		public string name;
		public int level;
		public float need_food;
		public float need_wood;
		public float need_silver;
		public int need_time;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				city_building obj = CreateInstance(objArr);
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static city_building CreateInstance(string[] objArr)
		{
			city_building obj = new city_building();
			obj.name = string.Intern(CSVParser.GetAsString(objArr[0]));
			obj.level = CSVParser.GetAsInt(objArr[1]);
			// Each of the three costs is parsed as a float. need_time stays an int.
			obj.need_food = CSVParser.GetAsFloat(objArr[2]);
			obj.need_wood = CSVParser.GetAsFloat(objArr[3]);
			obj.need_silver = CSVParser.GetAsFloat(objArr[4]);
			obj.need_time = CSVParser.GetAsInt(objArr[5]);
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(name, level);
		}

		private static string MakeKey(string name, int level)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(name);
			// The '^' separator keeps the two parts apart. For example, ("wall", 2) gives
			// "wall^2", and ("wall", 12) gives "wall^12".
			keyBuilder.Append('^');
			keyBuilder.Append(level);
			return keyBuilder.ToString();
		}

		public static List<city_building> Find(city_buildingFilter filter)
		{
			List<city_building> tmpList = new List<city_building>();
			foreach (KeyValuePair<string, city_building> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(string name, int level)
		{
			return _dict_.ContainsKey(MakeKey(name, level));
		}

		/// <summary>
		/// Pass the same name and level that appear in the row. A name that differs in any
		/// character, or a wrong level, throws once Initialize has run.
		/// </summary>
		public static city_building GetInstance(string name, int level)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(name, level);
			city_building instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file city_building has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
