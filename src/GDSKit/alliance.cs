/*
 * Loads alliance rows into one static dictionary and then serves them by lookup or by filter. Each
 * row is a string array, and the key is alliance_level written as a string. Initialize must run
 * before GetInstance returns anything. HasInstance, Find and GetCount read the same dictionary and
 * simply see it empty until Initialize has run.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class alliance
	{
		/// <summary>
		/// Shared by every caller. Lookups hand out the stored objects themselves, so changing a
		/// public field through one reference changes it for every later lookup.
		/// </summary>
		private static Dictionary<string, alliance> _dict_ = new Dictionary<string, alliance>();

		private static bool _isInited_ = false;

		public delegate bool allianceFilter(alliance obj);

		public int alliance_level;
		public int quantity_limit;
		public int city_amount;
		public int flag_count;

		public static void Initialize(List<string[]> data)
		{
			// A second call is ignored, even when it passes different data. If a row throws during
			// the loop, the flag stays false and the rows added before that row stay in the
			// dictionary.
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				alliance obj = CreateInstance(objArr);
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static alliance CreateInstance(string[] objArr)
		{
			alliance obj = new alliance();
			obj.alliance_level = CSVParser.GetAsInt(objArr[0]);
			obj.quantity_limit = CSVParser.GetAsInt(objArr[1]);
			obj.city_amount = CSVParser.GetAsInt(objArr[2]);
			obj.flag_count = CSVParser.GetAsInt(objArr[3]);
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(alliance_level);
		}

		private static string MakeKey(int alliance_level)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(alliance_level);
			return keyBuilder.ToString();
		}

		public static List<alliance> Find(allianceFilter filter)
		{
			List<alliance> tmpList = new List<alliance>();
			foreach (KeyValuePair<string, alliance> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(int alliance_level)
		{
			return _dict_.ContainsKey(MakeKey(alliance_level));
		}

		public static alliance GetInstance(int alliance_level)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(alliance_level);
			alliance instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file alliance has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
