/*
 * Records a set of drop ids, one row each with no other data, loaded once into a static dictionary
 * keyed by the id's decimal text. Each row carries nothing beyond its key, so HasInstance answers
 * whether a given drop id is listed.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class pve_drop_limit
	{
		private static Dictionary<string, pve_drop_limit> _dict_ = new Dictionary<string, pve_drop_limit>();

		private static bool _isInited_ = false;

		public delegate bool pve_drop_limitFilter(pve_drop_limit obj);

		public int drop_id;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				pve_drop_limit obj = CreateInstance(objArr);
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		/// <summary>
		/// Only column 0 is read; any extra columns in the row are ignored.
		/// </summary>
		private static pve_drop_limit CreateInstance(string[] objArr)
		{
			pve_drop_limit obj = new pve_drop_limit();
			obj.drop_id = CSVParser.GetAsInt(objArr[0]);
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(drop_id);
		}

		private static string MakeKey(int drop_id)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(drop_id);
			return keyBuilder.ToString();
		}

		public static List<pve_drop_limit> Find(pve_drop_limitFilter filter)
		{
			List<pve_drop_limit> tmpList = new List<pve_drop_limit>();
			foreach (KeyValuePair<string, pve_drop_limit> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		/// <summary>
		/// Does not check the init flag. Before Initialize the dictionary is empty, so every id
		/// returns false.
		/// </summary>
		public static bool HasInstance(int drop_id)
		{
			return _dict_.ContainsKey(MakeKey(drop_id));
		}

		public static pve_drop_limit GetInstance(int drop_id)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(drop_id);
			pve_drop_limit instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file pve_drop_limit has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
