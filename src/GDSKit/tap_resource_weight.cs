/*
 * Keeps one entry per tap_id from the rows passed to Initialize, in a static dictionary that every
 * lookup method shares. Initialize fills it once and ignores later calls. Only column 0 of each
 * row is used; later columns are ignored.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class tap_resource_weight
	{
		private static Dictionary<string, tap_resource_weight> _dict_ = new Dictionary<string, tap_resource_weight>();

		/// <summary>
		/// Lets GetInstance tell "not loaded" (null) apart from "no such id" (an exception).
		/// </summary>
		private static bool _isInited_ = false;

		public delegate bool tap_resource_weightFilter(tap_resource_weight obj);

		public int tap_id;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				tap_resource_weight obj = CreateInstance(objArr);
				// Two rows with the same tap_id make Add throw ArgumentException partway through
				// the load.
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static tap_resource_weight CreateInstance(string[] objArr)
		{
			tap_resource_weight obj = new tap_resource_weight();
			obj.tap_id = CSVParser.GetAsInt(objArr[0]);
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(tap_id);
		}

		/// <summary>
		/// The key is the plain decimal text of the id, e.g. 7 gives "7".
		/// </summary>
		private static string MakeKey(int tap_id)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(tap_id);
			return keyBuilder.ToString();
		}

		public static List<tap_resource_weight> Find(tap_resource_weightFilter filter)
		{
			List<tap_resource_weight> tmpList = new List<tap_resource_weight>();
			foreach (KeyValuePair<string, tap_resource_weight> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(int tap_id)
		{
			// Unlike GetInstance, this does not check _isInited_; before loading it simply returns
			// false.
			return _dict_.ContainsKey(MakeKey(tap_id));
		}

		public static tap_resource_weight GetInstance(int tap_id)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(tap_id);
			tap_resource_weight instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file tap_resource_weight has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
