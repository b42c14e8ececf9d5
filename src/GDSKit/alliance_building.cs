/*
 * Loads alliance_building rows keyed by building_type into a shared static dictionary. Each row
 * supplies one string and four int columns. Initialize must run first, because GetInstance returns
 * null until it has. After that, lookups either return the stored object or throw. Find scans all
 * entries with a caller-supplied predicate.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class alliance_building
	{
		private static Dictionary<string, alliance_building> _dict_ = new Dictionary<string, alliance_building>();

		private static bool _isInited_ = false;

		public delegate bool alliance_buildingFilter(alliance_building obj);

		public string building_type;
		public int endure_limit;
		public int endure_recover;
		public int garrison_limit;
		public int range;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				alliance_building obj = CreateInstance(objArr);
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static alliance_building CreateInstance(string[] objArr)
		{
			alliance_building obj = new alliance_building();
			// Column 0 is both the key and a field. Interning it means the stored field and the
			// text of the dictionary key are equal strings.
			obj.building_type = string.Intern(CSVParser.GetAsString(objArr[0]));
			obj.endure_limit = CSVParser.GetAsInt(objArr[1]);
			obj.endure_recover = CSVParser.GetAsInt(objArr[2]);
			obj.garrison_limit = CSVParser.GetAsInt(objArr[3]);
			// Index 4 is read, so every row needs at least five cells.
			obj.range = CSVParser.GetAsInt(objArr[4]);
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(building_type);
		}

		private static string MakeKey(string building_type)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(building_type);
			return keyBuilder.ToString();
		}

		public static List<alliance_building> Find(alliance_buildingFilter filter)
		{
			List<alliance_building> tmpList = new List<alliance_building>();
			foreach (KeyValuePair<string, alliance_building> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(string building_type)
		{
			return _dict_.ContainsKey(MakeKey(building_type));
		}

		/// <summary>
		/// The key is the building_type text unchanged. The match is exact and case-sensitive, as
		/// Dictionary's default string comparer makes it.
		/// </summary>
		public static alliance_building GetInstance(string building_type)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(building_type);
			alliance_building instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file alliance_building has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
