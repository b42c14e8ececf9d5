/*
 * Builds a read-only table of payment rows, one per internal_id, from parsed CSV string arrays,
 * and hands out entries by id or by predicate. Initialize fills the shared static dictionary once;
 * later calls are ignored even when they pass different data. GetInstance answers null until that
 * first load finishes. Find and HasInstance read the same dictionary without checking the flag, so
 * before loading they simply see no rows.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class payment
	{
		/// <summary>
		/// One entry per internal_id; the key is the id text unchanged.
		/// </summary>
		private static Dictionary<string, payment> _dict_ = new Dictionary<string, payment>();

		private static bool _isInited_ = false;

		public delegate bool paymentFilter(payment obj);

		public string internal_id;
		public int payment_type;
		public int price_rmb;
		public int gold;
		public int extra_gold;
		public int firstbuy_extra_gold;
		public string alliance_gift_name;
		public int alliance_gift_quantity;
		public string caohua_apple_store_id;
		public string en_wd_apple_store_id;
		public string mzw_apple_store_id;
		public string last_surviver_google_play_store_id;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				payment obj = CreateInstance(objArr);
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		/// <summary>
		/// Reads fixed column positions 0 through 11, so a row shorter than twelve fields throws
		/// IndexOutOfRangeException. Text fields are interned, so rows that repeat the same store
		/// id or gift name share one string instance.
		/// </summary>
		private static payment CreateInstance(string[] objArr)
		{
			payment obj = new payment();
			obj.internal_id = string.Intern(CSVParser.GetAsString(objArr[0]));
			obj.payment_type = CSVParser.GetAsInt(objArr[1]);
			obj.price_rmb = CSVParser.GetAsInt(objArr[2]);
			obj.gold = CSVParser.GetAsInt(objArr[3]);
			obj.extra_gold = CSVParser.GetAsInt(objArr[4]);
			obj.firstbuy_extra_gold = CSVParser.GetAsInt(objArr[5]);
			obj.alliance_gift_name = string.Intern(CSVParser.GetAsString(objArr[6]));
			obj.alliance_gift_quantity = CSVParser.GetAsInt(objArr[7]);
			obj.caohua_apple_store_id = string.Intern(CSVParser.GetAsString(objArr[8]));
			obj.en_wd_apple_store_id = string.Intern(CSVParser.GetAsString(objArr[9]));
			obj.mzw_apple_store_id = string.Intern(CSVParser.GetAsString(objArr[10]));
			obj.last_surviver_google_play_store_id = string.Intern(CSVParser.GetAsString(objArr[11]));
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(internal_id);
		}

		private static string MakeKey(string internal_id)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(internal_id);
			return keyBuilder.ToString();
		}

		/// <summary>
		/// Walks every entry and returns a fresh list, which is empty when nothing matches. The
		/// order follows the dictionary's enumeration, not the order of the source rows.
		/// </summary>
		public static List<payment> Find(paymentFilter filter)
		{
			List<payment> tmpList = new List<payment>();
			foreach (KeyValuePair<string, payment> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(string internal_id)
		{
			return _dict_.ContainsKey(MakeKey(internal_id));
		}

		public static payment GetInstance(string internal_id)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(internal_id);
			payment instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file payment has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
