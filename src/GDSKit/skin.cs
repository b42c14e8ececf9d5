/*
 * Loads skin rows keyed by skin_id, each holding an icon name, a last_time number and a list of
 * buff ids. They go into a static dictionary that the first Initialize call fills and all the
 * lookups share.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class skin
	{
		private static Dictionary<string, skin> _dict_ = new Dictionary<string, skin>();

		private static bool _isInited_ = false;

		public delegate bool skinFilter(skin obj);

		public int skin_id;
		public string skin_icon;
		public int last_time;
		/// <summary>
		/// Starts empty from its initializer and is filled only by CreateInstance, so it is never
		/// null.
		/// </summary>
		public List<int> skin_buff_id = new List<int>();

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				skin obj = CreateInstance(objArr);
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static skin CreateInstance(string[] objArr)
		{
			skin obj = new skin();
			obj.skin_id = CSVParser.GetAsInt(objArr[0]);
			obj.skin_icon = string.Intern(CSVParser.GetAsString(objArr[1]));
			obj.last_time = CSVParser.GetAsInt(objArr[2]);
			// Column 3 is a multi-value cell; each piece GetAsMetaArray yields is parsed as an int
			// and kept in order.
			foreach (string meta in CSVParser.GetAsMetaArray(objArr[3]))
			{
				obj.skin_buff_id.Add(CSVParser.GetAsInt(meta));
			}
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(skin_id);
		}

		/// <summary>
		/// Int ids become their decimal text, so skin_id 1001 is stored and looked up as "1001".
		/// </summary>
		private static string MakeKey(int skin_id)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(skin_id);
			return keyBuilder.ToString();
		}

		public static List<skin> Find(skinFilter filter)
		{
			List<skin> tmpList = new List<skin>();
			foreach (KeyValuePair<string, skin> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(int skin_id)
		{
			return _dict_.ContainsKey(MakeKey(skin_id));
		}

		public static skin GetInstance(int skin_id)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(skin_id);
			skin instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file skin has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
