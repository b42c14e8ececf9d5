/*
 * Keeps guide squad rows keyed by guide_squad_id as text, each holding an id, a type and a list of
 * general names. Initialize parses every row once and stores it, and the static lookups read the
 * shared dictionary.
 */
using System;
using System.Collections.Generic;

namespace GDSKit
{
	public sealed class set_squad_guide
	{
		public delegate bool set_squad_guideFilter(set_squad_guide obj);

		public int guide_squad_id;

		public int guide_squad_type;

		/// <summary>
		/// Starts as an empty list with each instance rather than null, even when cell 2 yields no
		/// names.
		/// </summary>
		public List<string> guide_squad_general = new List<string>();

		private static Dictionary<string, set_squad_guide> _dict_ = new Dictionary<string, set_squad_guide>();

		private static bool _isInited_;

		/// <summary>
		/// A duplicate id in the data throws from Dictionary.Add before the loaded flag is set.
		/// </summary>
		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] datum in data)
			{
				set_squad_guide set_squad_guide = CreateInstance(datum);
				string keyInDict = set_squad_guide.GetKeyInDict();
				_dict_.Add(keyInDict, set_squad_guide);
			}
			_isInited_ = true;
		}

		private static set_squad_guide CreateInstance(string[] objArr)
		{
			set_squad_guide set_squad_guide = new set_squad_guide();
			set_squad_guide.guide_squad_id = CSVParser.GetAsInt(objArr[0]);
			set_squad_guide.guide_squad_type = CSVParser.GetAsInt(objArr[1]);
			// Cell 2 is split straight into parts with no struct level. Each part becomes one
			// interned name appended in order, so a cell with three parts gives three names.
			string[] array = CSVParser.GetAsMetaArray(objArr[2]);
			foreach (string metaData in array)
			{
				set_squad_guide.guide_squad_general.Add(string.Intern(CSVParser.GetAsString(metaData)));
			}
			return set_squad_guide;
		}

		private string GetKeyInDict()
		{
			return guide_squad_id.ToString();
		}

		public static List<set_squad_guide> Find(set_squad_guideFilter filter)
		{
			List<set_squad_guide> list = new List<set_squad_guide>();
			foreach (KeyValuePair<string, set_squad_guide> item in _dict_)
			{
				if (filter(item.Value))
				{
					list.Add(item.Value);
				}
			}
			return list;
		}

		public static bool HasInstance(int guide_squad_id)
		{
			string key = guide_squad_id.ToString();
			return _dict_.ContainsKey(key);
		}

		/// <summary>
		/// A repeated id only logs a warning, and the object already stored stays.
		/// </summary>
		public static void AddInstance(set_squad_guide obj)
		{
			string keyInDict = obj.GetKeyInDict();
			if (_dict_.ContainsKey(keyInDict))
			{
				UnityEngine.Debug.LogWarning("在名为" + nameof(set_squad_guide) + "的GDS文件中已经存在: " + keyInDict);
			}
			else
			{
				_dict_.Add(keyInDict, obj);
			}
		}

		public static set_squad_guide GetInstance(int guide_squad_id)
		{
			if (!_isInited_)
			{
				return null;
			}
			string key = guide_squad_id.ToString();
			set_squad_guide value = null;
			if (!_dict_.TryGetValue(key, out value))
			{
				throw new Exception("在名为set_squad_guide的GDS文件中没有发现key : " + key);
			}
			return value;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
