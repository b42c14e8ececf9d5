/*
 * Loads online_gift rows keyed by gift_id into a shared dictionary that is filled once.
 * GetInstance, HasInstance and Find all read it.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class online_gift
	{
		private static Dictionary<string, online_gift> _dict_ = new Dictionary<string, online_gift>();

		private static bool _isInited_ = false;

		public delegate bool online_giftFilter(online_gift obj);

		public int gift_id;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				online_gift obj = CreateInstance(objArr);
				// Add throws on a duplicate gift_id. The flag is set only after every row is
				// stored.
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static online_gift CreateInstance(string[] objArr)
		{
			online_gift obj = new online_gift();
			obj.gift_id = CSVParser.GetAsInt(objArr[0]);
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(gift_id);
		}

		private static string MakeKey(int gift_id)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(gift_id);
			return keyBuilder.ToString();
		}

		/// <summary>
		/// Returns a new list on every call. Because the entries are the shared objects, changes
		/// made through the list reach later lookups.
		/// </summary>
		public static List<online_gift> Find(online_giftFilter filter)
		{
			List<online_gift> tmpList = new List<online_gift>();
			foreach (KeyValuePair<string, online_gift> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(int gift_id)
		{
			return _dict_.ContainsKey(MakeKey(gift_id));
		}

		public static online_gift GetInstance(int gift_id)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(gift_id);
			online_gift instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file online_gift has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
