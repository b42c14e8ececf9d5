/*
 * Loads the rows of a table into a static dictionary once and serves them by a level and type
 * pair. Initialize must run first. It builds each entry with CreateInstance and keys it with
 * GetKeyInDict. After that, GetInstance, HasInstance, Find and GetCount all read the same shared
 * dictionary, which is never cleared or reloaded.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class super_resource_tile
	{
		private static Dictionary<string, super_resource_tile> _dict_ = new Dictionary<string, super_resource_tile>();

		/// <summary>
		/// Set only after the loop finishes, so a row that throws leaves it false.
		/// </summary>
		private static bool _isInited_ = false;

		public delegate bool super_resource_tileFilter(super_resource_tile obj);

		public int resource_level;
		public int resource_type;
		public string super_resource_tile_name;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				super_resource_tile obj = CreateInstance(objArr);
				// Dictionary.Add throws ArgumentException on a second row with the same level and
				// type.
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static super_resource_tile CreateInstance(string[] objArr)
		{
			super_resource_tile obj = new super_resource_tile();
			obj.resource_level = CSVParser.GetAsInt(objArr[0]);
			obj.resource_type = CSVParser.GetAsInt(objArr[1]);
			// Interning makes rows with equal names share one string instance.
			obj.super_resource_tile_name = string.Intern(CSVParser.GetAsString(objArr[2]));
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(resource_level, resource_type);
		}

		/// <summary>
		/// The caret keeps apart pairs that plain joining would merge: (1, 23) gives "1^23" and
		/// (12, 3) gives "12^3".
		/// </summary>
		private static string MakeKey(int resource_level, int resource_type)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(resource_level);
			keyBuilder.Append('^');
			keyBuilder.Append(resource_type);
			return keyBuilder.ToString();
		}

		public static List<super_resource_tile> Find(super_resource_tileFilter filter)
		{
			List<super_resource_tile> tmpList = new List<super_resource_tile>();
			foreach (KeyValuePair<string, super_resource_tile> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(int resource_level, int resource_type)
		{
			return _dict_.ContainsKey(MakeKey(resource_level, resource_type));
		}

		public static super_resource_tile GetInstance(int resource_level, int resource_type)
		{
			// Before Initialize the result is null; after it, a missing key throws instead.
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(resource_level, resource_type);
			super_resource_tile instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file super_resource_tile has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
