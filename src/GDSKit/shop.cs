/*
 * Keeps shop items keyed by item_name, each with a default price, an off price and a hot flag,
 * loaded once from CSV rows into a shared static dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class shop
	{
		private static Dictionary<string, shop> _dict_ = new Dictionary<string, shop>();

		private static bool _isInited_ = false;

		public delegate bool shopFilter(shop obj);

		public string item_name;
		public int default_price;
		public int off_price;
		public int is_hot;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				shop obj = CreateInstance(objArr);
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		/// <summary>
		/// Reads columns 0 to 3 in order. All three numbers go through CSVParser.GetAsInt, and the
		/// name is interned.
		/// </summary>
		private static shop CreateInstance(string[] objArr)
		{
			shop obj = new shop();
			obj.item_name = string.Intern(CSVParser.GetAsString(objArr[0]));
			obj.default_price = CSVParser.GetAsInt(objArr[1]);
			obj.off_price = CSVParser.GetAsInt(objArr[2]);
			obj.is_hot = CSVParser.GetAsInt(objArr[3]);
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(item_name);
		}

		private static string MakeKey(string item_name)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(item_name);
			return keyBuilder.ToString();
		}

		/// <summary>
		/// Scans every item and collects those the filter accepts; for example, obj =&gt;
		/// obj.is_hot != 0 gathers hot items. The result is a new list on each call.
		/// </summary>
		public static List<shop> Find(shopFilter filter)
		{
			List<shop> tmpList = new List<shop>();
			foreach (KeyValuePair<string, shop> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(string item_name)
		{
			return _dict_.ContainsKey(MakeKey(item_name));
		}

		/// <summary>
		/// Before Initialize this returns null; after it, a name with no row throws instead.
		/// </summary>
		public static shop GetInstance(string item_name)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(item_name);
			shop instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file shop has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
