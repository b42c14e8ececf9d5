/*
 * Holds secondary_city rows in a static dictionary keyed by secondary_city_id as text, each with
 * resource costs and a list of required items. Initialize builds every row through CreateInstance
 * and marks the table loaded. GetInstance requires that flag before it looks anything up.
 */
using System;
using System.Collections.Generic;

namespace GDSKit
{
	public sealed class secondary_city
	{
		/// <summary>
		/// One required item from cell 4: a name and a count, parsed in that order from an
		/// element's parts.
		/// </summary>
		public class composed_need_item
		{
			public string name;

			public int num;
		}

		public delegate bool secondary_cityFilter(secondary_city obj);

		public int secondary_city_id;

		public int need_food;

		public int need_wood;

		public int need_silver;

		public composed_need_item[] need_item;

		private static Dictionary<string, secondary_city> _dict_ = new Dictionary<string, secondary_city>();

		private static bool _isInited_;

		/// <summary>
		/// Succeeds at most once; a second call returns without reading its data, so rows added
		/// after that must go through AddInstance.
		/// </summary>
		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] datum in data)
			{
				secondary_city secondary_city = CreateInstance(datum);
				string keyInDict = secondary_city.GetKeyInDict();
				_dict_.Add(keyInDict, secondary_city);
			}
			_isInited_ = true;
		}

		private static secondary_city CreateInstance(string[] objArr)
		{
			secondary_city secondary_city = new secondary_city();
			secondary_city.secondary_city_id = CSVParser.GetAsInt(objArr[0]);
			secondary_city.need_food = CSVParser.GetAsInt(objArr[1]);
			secondary_city.need_wood = CSVParser.GetAsInt(objArr[2]);
			secondary_city.need_silver = CSVParser.GetAsInt(objArr[3]);
			// Cell 4 is split into elements and each element into parts. An element with fewer
			// than two parts makes the read of its second part throw.
			string[] asStructArray = CSVParser.GetAsStructArray(objArr[4]);
			secondary_city.need_item = new composed_need_item[asStructArray.Length];
			for (int i = 0; i < asStructArray.Length; i++)
			{
				composed_need_item composed_need_item = new composed_need_item();
				string[] asMetaArray = CSVParser.GetAsMetaArray(asStructArray[i]);
				composed_need_item.name = string.Intern(CSVParser.GetAsString(asMetaArray[0]));
				composed_need_item.num = CSVParser.GetAsInt(asMetaArray[1]);
				secondary_city.need_item[i] = composed_need_item;
			}
			return secondary_city;
		}

		private string GetKeyInDict()
		{
			return secondary_city_id.ToString();
		}

		/// <summary>
		/// Scans every stored city. The order follows Dictionary enumeration, which is not
		/// guaranteed to match the data order.
		/// </summary>
		public static List<secondary_city> Find(secondary_cityFilter filter)
		{
			List<secondary_city> list = new List<secondary_city>();
			foreach (KeyValuePair<string, secondary_city> item in _dict_)
			{
				if (filter(item.Value))
				{
					list.Add(item.Value);
				}
			}
			return list;
		}

		public static bool HasInstance(int secondary_city_id)
		{
			string key = secondary_city_id.ToString();
			return _dict_.ContainsKey(key);
		}

		public static void AddInstance(secondary_city obj)
		{
			string keyInDict = obj.GetKeyInDict();
			if (_dict_.ContainsKey(keyInDict))
			{
				UnityEngine.Debug.LogWarning("在名为" + nameof(secondary_city) + "的GDS文件中已经存在: " + keyInDict);
			}
			else
			{
				_dict_.Add(keyInDict, obj);
			}
		}

		/// <summary>
		/// An id that is not stored throws, while an uninitialized table yields null instead, so
		/// callers must handle both outcomes.
		/// </summary>
		public static secondary_city GetInstance(int secondary_city_id)
		{
			if (!_isInited_)
			{
				return null;
			}
			string key = secondary_city_id.ToString();
			secondary_city value = null;
			if (!_dict_.TryGetValue(key, out value))
			{
				throw new Exception("在名为secondary_city的GDS文件中没有发现key : " + key);
			}
			return value;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
