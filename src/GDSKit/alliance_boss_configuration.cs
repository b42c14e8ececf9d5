/*
 * Builds an index of alliance_boss_configuration rows keyed by monster_id. Only column 0 is read,
 * so each entry holds nothing but its key value. Initialize loads the rows once. GetInstance and
 * HasInstance turn an int into the same string key that Initialize used when storing the row.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class alliance_boss_configuration
	{
		private static Dictionary<string, alliance_boss_configuration> _dict_ = new Dictionary<string, alliance_boss_configuration>();

		private static bool _isInited_ = false;

		public delegate bool alliance_boss_configurationFilter(alliance_boss_configuration obj);

		public int monster_id;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				alliance_boss_configuration obj = CreateInstance(objArr);
				// Dictionary.Add throws ArgumentException when two rows share a monster_id. That
				// failure leaves the initialized flag false.
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static alliance_boss_configuration CreateInstance(string[] objArr)
		{
			alliance_boss_configuration obj = new alliance_boss_configuration();
			obj.monster_id = CSVParser.GetAsInt(objArr[0]);
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(monster_id);
		}

		private static string MakeKey(int monster_id)
		{
			// For example, monster_id 1001 becomes the key "1001". Lookups and storage share this
			// method, so they always build matching keys.
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(monster_id);
			return keyBuilder.ToString();
		}

		public static List<alliance_boss_configuration> Find(alliance_boss_configurationFilter filter)
		{
			List<alliance_boss_configuration> tmpList = new List<alliance_boss_configuration>();
			foreach (KeyValuePair<string, alliance_boss_configuration> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(int monster_id)
		{
			return _dict_.ContainsKey(MakeKey(monster_id));
		}

		/// <summary>
		/// Returns null only when Initialize has not run. A missing id after Initialize raises an
		/// Exception whose message carries the key.
		/// </summary>
		public static alliance_boss_configuration GetInstance(int monster_id)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(monster_id);
			alliance_boss_configuration instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file alliance_boss_configuration has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
