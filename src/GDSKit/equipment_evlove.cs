/*
 * Stores equipment evolution rows in a static dictionary keyed by evolve times, quality and part
 * joined with '^'. Each row carries two lists of attribute bonuses plus three int settings.
 * Initialize parses each row once through CreateInstance. GetInstance and HasInstance rebuild the
 * same three-part key from their int arguments, and Find scans all rows.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GDSKit
{
	public sealed class equipment_evlove
	{
		//以下自动生成，请勿手动编辑
		public int  equipment_evolve_times;
		public int  equipment_quality;
		public int  equipment_part;
		/// <summary>
		/// Both attribute lists have the same two-field shape but are separate nested types, filled
		/// from column 3 and column 4 in turn.
		/// </summary>
		public composed_base_increase_attribute[] base_increase_attribute;
	public class composed_base_increase_attribute
	{
		public int attribute_type;
		public int attribute_value;
	}
		public composed_random_increase_attribute[] random_increase_attribute;
	public class composed_random_increase_attribute
	{
		public int attribute_type;
		public int attribute_value;
	}
		public int  evolve_random_provider;
		public int  revolution_need;
		public int  smelt_times;

		#region _dict_
		private static Dictionary<string, equipment_evlove> _dict_ = new Dictionary<string, equipment_evlove>();
		private static bool _isInited_ = false;
		public static void Initialize(List<string[]> data)
		{
			if(_isInited_)
			{
				return;
			}
			foreach(string[] objArr in data)
			{
				equipment_evlove obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				_dict_.Add(key, obj);
			}
			_isInited_ = true;
		}
		private static equipment_evlove CreateInstance(string[] objArr)
		{
			equipment_evlove obj = new equipment_evlove();
			obj.equipment_evolve_times = CSVParser.GetAsInt(objArr[0]);
			obj.equipment_quality = CSVParser.GetAsInt(objArr[1]);
			obj.equipment_part = CSVParser.GetAsInt(objArr[2]);
			// Each entry of column 3 is split into an attribute type and a value. An entry with
			// only one field throws IndexOutOfRangeException.
			string[] strArr_3 = CSVParser.GetAsStructArray(objArr[3]);
			obj.base_increase_attribute = new composed_base_increase_attribute[strArr_3.Length];
			for(int i = 0; i < strArr_3.Length; i++)
			{
				composed_base_increase_attribute item = new composed_base_increase_attribute();
				string[] strArr_4 = CSVParser.GetAsMetaArray(strArr_3[i]);
				item.attribute_type = CSVParser.GetAsInt(strArr_4[0]);
				item.attribute_value = CSVParser.GetAsInt(strArr_4[1]);
				obj.base_increase_attribute[i] = item;
			}
			// Column 4 is handled like column 3 and gives the random bonus list; strArr_5 and
			// strArr_6 only keep the locals apart.
			string[] strArr_5 = CSVParser.GetAsStructArray(objArr[4]);
			obj.random_increase_attribute = new composed_random_increase_attribute[strArr_5.Length];
			for(int i = 0; i < strArr_5.Length; i++)
			{
				composed_random_increase_attribute item = new composed_random_increase_attribute();
				string[] strArr_6 = CSVParser.GetAsMetaArray(strArr_5[i]);
				item.attribute_type = CSVParser.GetAsInt(strArr_6[0]);
				item.attribute_value = CSVParser.GetAsInt(strArr_6[1]);
				obj.random_increase_attribute[i] = item;
			}
			// The two list cells sit at positions 3 and 4, so the int settings continue at columns
			// 5 to 7 and each row needs eight cells.
			obj.evolve_random_provider = CSVParser.GetAsInt(objArr[5]);
			obj.revolution_need = CSVParser.GetAsInt(objArr[6]);
			obj.smelt_times = CSVParser.GetAsInt(objArr[7]);
			return obj;
		}
		private string GetKeyInDict()
		{
			// Evolve times 3, quality 2 and part 1 give key "3^2^1". The '^' separator keeps
			// 12,1,1 ("12^1^1") apart from 1,21,1 ("1^21^1").
			return equipment_evolve_times.ToString() + '^' + equipment_quality.ToString() + '^' + equipment_part.ToString();
		}
		public delegate bool equipment_evloveFilter(equipment_evlove obj);
		public static List<equipment_evlove> Find(equipment_evloveFilter filter)
		{
			List<equipment_evlove> list = new List<equipment_evlove>();
			foreach(var item in _dict_)
			{
				if(filter(item.Value))
				{
					list.Add(item.Value);
				}
			}
			return list;
		}
		/// <summary>
		/// Must build the key in the same order as GetKeyInDict, because swapping the arguments
		/// looks up a different row or none.
		/// </summary>
		public static bool HasInstance(int equipment_evolve_times, int equipment_quality, int equipment_part)
		{
			string key = equipment_evolve_times.ToString() + '^' + equipment_quality.ToString() + '^' + equipment_part.ToString();
			return _dict_.ContainsKey(key);
		}
		public static void AddInstance(equipment_evlove obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				Debug.LogWarning("在名为equipment_evlove的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}
		/// <summary>
		/// Returns null before Initialize, and afterwards an unknown combination throws.
		/// </summary>
		public static equipment_evlove GetInstance(int equipment_evolve_times, int equipment_quality, int equipment_part)
		{
			if(!_isInited_)
			{
				return null;
			}
			string key = equipment_evolve_times.ToString() + '^' + equipment_quality.ToString() + '^' + equipment_part.ToString();
			equipment_evlove ret = null;
			if(!_dict_.TryGetValue(key, out ret))
			{
				throw new System.Exception("在名为equipment_evlove的GDS文件中没有发现key : " + key );
			}
			return ret;
		}
		public static int GetCount()
		{
			return _dict_.Count;
		}
	#endregion

	}
}
