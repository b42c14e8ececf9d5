/*
 * Loads city_block rows keyed by block. Each row has a list column that becomes a string array of
 * building entries. Initialize fills the shared dictionary once. The lookup methods then return
 * the stored objects.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class city_block
	{
		private static Dictionary<string, city_block> _dict_ = new Dictionary<string, city_block>();

		private static bool _isInited_ = false;

		public delegate bool city_blockFilter(city_block obj);

		public int block;
		public string[] building;
		public int fortress_unlock_level;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				city_block obj = CreateInstance(objArr);
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static city_block CreateInstance(string[] objArr)
		{
			city_block obj = new city_block();
			obj.block = CSVParser.GetAsInt(objArr[0]);
			// The cell is split into a meta array. The field is then sized to exactly that length,
			// so a cell with no entries gives a zero-length array, not null.
			string[] building_data = CSVParser.GetAsMetaArray(objArr[1]);
			obj.building = new string[building_data.Length];
			for (int i = 0; i < building_data.Length; i++)
			{
				// Each entry is passed through GetAsString and interned one by one, so repeated
				// building names across blocks share one string.
				obj.building[i] = string.Intern(CSVParser.GetAsString(building_data[i]));
			}
			// This scalar column comes after the list column, so a row needs three cells.
			obj.fortress_unlock_level = CSVParser.GetAsInt(objArr[2]);
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(block);
		}

		private static string MakeKey(int block)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(block);
			return keyBuilder.ToString();
		}

		public static List<city_block> Find(city_blockFilter filter)
		{
			List<city_block> tmpList = new List<city_block>();
			foreach (KeyValuePair<string, city_block> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(int block)
		{
			return _dict_.ContainsKey(MakeKey(block));
		}

		public static city_block GetInstance(int block)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(block);
			city_block instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file city_block has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
