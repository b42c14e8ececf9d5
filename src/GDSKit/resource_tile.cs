/*
 * Holds the resource_tile table as static rows keyed by tile name and field level, so one name can
 * appear once per level. Initialize fills the dictionary once from parsed rows, after which
 * GetInstance can resolve a name and level pair. Find, HasInstance and GetCount read the same
 * dictionary.
 */
using System;
using System.Collections.Generic;

namespace GDSKit
{
	public sealed class resource_tile
	{
		public delegate bool resource_tileFilter(resource_tile obj);

		public string resource_tile_name;

		public int resource_field_level;

		public int resource_field_type;

		public string art_resource;

		public int map_region;

		public int camp_region;

		public int collect_speed;

		public int total_quantity;

		public int resource_capacity;

		public int refresh_time;

		public int refresh_quantity;

		public int need_playerlv;

		private static Dictionary<string, resource_tile> _dict_ = new Dictionary<string, resource_tile>();

		private static bool _isInited_;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] datum in data)
			{
				resource_tile resource_tile = CreateInstance(datum);
				string keyInDict = resource_tile.GetKeyInDict();
				_dict_.Add(keyInDict, resource_tile);
			}
			_isInited_ = true;
		}

		private static resource_tile CreateInstance(string[] objArr)
		{
			// Reads twelve cells, 0 to 11, in declaration order. The two text cells are interned
			// so repeated values share one string.
			return new resource_tile
			{
				resource_tile_name = string.Intern(CSVParser.GetAsString(objArr[0])),
				resource_field_level = CSVParser.GetAsInt(objArr[1]),
				resource_field_type = CSVParser.GetAsInt(objArr[2]),
				art_resource = string.Intern(CSVParser.GetAsString(objArr[3])),
				map_region = CSVParser.GetAsInt(objArr[4]),
				camp_region = CSVParser.GetAsInt(objArr[5]),
				collect_speed = CSVParser.GetAsInt(objArr[6]),
				total_quantity = CSVParser.GetAsInt(objArr[7]),
				resource_capacity = CSVParser.GetAsInt(objArr[8]),
				refresh_time = CSVParser.GetAsInt(objArr[9]),
				refresh_quantity = CSVParser.GetAsInt(objArr[10]),
				need_playerlv = CSVParser.GetAsInt(objArr[11])
			};
		}

		/// <summary>
		/// A tile named "forest" at level 2 gets the key "forest^2"; HasInstance and GetInstance
		/// build keys the same way.
		/// </summary>
		private string GetKeyInDict()
		{
			return resource_tile_name + "^" + resource_field_level;
		}

		public static List<resource_tile> Find(resource_tileFilter filter)
		{
			List<resource_tile> list = new List<resource_tile>();
			foreach (KeyValuePair<string, resource_tile> item in _dict_)
			{
				if (filter(item.Value))
				{
					list.Add(item.Value);
				}
			}
			return list;
		}

		public static bool HasInstance(string resource_tile_name, int resource_field_level)
		{
			string key = resource_tile_name + "^" + resource_field_level;
			return _dict_.ContainsKey(key);
		}

		/// <summary>
		/// If the key exists, the stored tile stays and the new one is dropped after a warning.
		/// Otherwise the tile is added whether or not Initialize has run.
		/// </summary>
		public static void AddInstance(resource_tile obj)
		{
			string keyInDict = obj.GetKeyInDict();
			if (_dict_.ContainsKey(keyInDict))
			{
				UnityEngine.Debug.LogWarning("在名为" + nameof(resource_tile) + "的GDS文件中已经存在: " + keyInDict);
			}
			else
			{
				_dict_.Add(keyInDict, obj);
			}
		}

		/// <summary>
		/// Before Initialize completes, this returns null even when the pair was added by
		/// AddInstance. Afterwards, a missing pair throws an Exception naming the key.
		/// </summary>
		public static resource_tile GetInstance(string resource_tile_name, int resource_field_level)
		{
			if (!_isInited_)
			{
				return null;
			}
			string key = resource_tile_name + "^" + resource_field_level;
			resource_tile value = null;
			if (!_dict_.TryGetValue(key, out value))
			{
				throw new Exception("在名为resource_tile的GDS文件中没有发现key : " + key);
			}
			return value;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
