/*
 * Keeps the realm_level table as static instances keyed by realm_level_id rendered as text.
 * Initialize fills the table once, and Find, HasInstance, GetInstance and GetCount read it. Each
 * row supplies three integer cells in fixed order.
 */
using System;
using System.Collections.Generic;

namespace GDSKit
{
	public sealed class realm_level
	{
		public delegate bool realm_levelFilter(realm_level obj);

		public int realm_level_id;

		public int top_100_average_power;

		public int cannon_damage;

		private static Dictionary<string, realm_level> _dict_ = new Dictionary<string, realm_level>();

		private static bool _isInited_;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] datum in data)
			{
				realm_level realm_level = CreateInstance(datum);
				string keyInDict = realm_level.GetKeyInDict();
				_dict_.Add(keyInDict, realm_level);
			}
			_isInited_ = true;
		}

		private static realm_level CreateInstance(string[] objArr)
		{
			// Uses cells 0, 1 and 2 only; any cells beyond the third are ignored.
			return new realm_level
			{
				realm_level_id = CSVParser.GetAsInt(objArr[0]),
				top_100_average_power = CSVParser.GetAsInt(objArr[1]),
				cannon_damage = CSVParser.GetAsInt(objArr[2])
			};
		}

		private string GetKeyInDict()
		{
			return realm_level_id.ToString();
		}

		public static List<realm_level> Find(realm_levelFilter filter)
		{
			List<realm_level> list = new List<realm_level>();
			foreach (KeyValuePair<string, realm_level> item in _dict_)
			{
				if (filter(item.Value))
				{
					list.Add(item.Value);
				}
			}
			return list;
		}

		public static bool HasInstance(int realm_level_id)
		{
			string key = realm_level_id.ToString();
			return _dict_.ContainsKey(key);
		}

		/// <summary>
		/// Does not check the loaded flag, so rows can be added before or after Initialize. A
		/// duplicate key keeps the stored row and only logs a warning.
		/// </summary>
		public static void AddInstance(realm_level obj)
		{
			string keyInDict = obj.GetKeyInDict();
			if (_dict_.ContainsKey(keyInDict))
			{
				UnityEngine.Debug.LogWarning("在名为" + nameof(realm_level) + "的GDS文件中已经存在: " + keyInDict);
			}
			else
			{
				_dict_.Add(keyInDict, obj);
			}
		}

		/// <summary>
		/// A stored level 3 is found under the key "3" and a missing one throws, but before
		/// Initialize the result is null.
		/// </summary>
		public static realm_level GetInstance(int realm_level_id)
		{
			if (!_isInited_)
			{
				return null;
			}
			string key = realm_level_id.ToString();
			realm_level value = null;
			if (!_dict_.TryGetValue(key, out value))
			{
				throw new Exception("在名为realm_level的GDS文件中没有发现key : " + key);
			}
			return value;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
