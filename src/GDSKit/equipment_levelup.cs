/*
 * Looks up the experience value for an equipment level at a given quality, keeping the rows in a
 * static dictionary keyed by level and quality joined with '^'. Initialize reads three int cells
 * per row and stores each object once. GetInstance and HasInstance rebuild the key from their two
 * int arguments.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GDSKit
{
	public sealed class equipment_levelup
	{
		//以下自动生成，请勿手动编辑
		public int  equipment_lv;
		public int  equipment_quality;
		public int  equipment_exp;

		#region _dict_
		private static Dictionary<string, equipment_levelup> _dict_ = new Dictionary<string, equipment_levelup>();
		private static bool _isInited_ = false;
		public static void Initialize(List<string[]> data)
		{
			if(_isInited_)
			{
				return;
			}
			foreach(string[] objArr in data)
			{
				equipment_levelup obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				_dict_.Add(key, obj);
			}
			_isInited_ = true;
		}
		private static equipment_levelup CreateInstance(string[] objArr)
		{
			equipment_levelup obj = new equipment_levelup();
			obj.equipment_lv = CSVParser.GetAsInt(objArr[0]);
			obj.equipment_quality = CSVParser.GetAsInt(objArr[1]);
			obj.equipment_exp = CSVParser.GetAsInt(objArr[2]);
			return obj;
		}
		private string GetKeyInDict()
		{
			// Level 10 at quality 3 gives key "10^3". The level comes first, so GetInstance(3, 10)
			// would look for "3^10" instead.
			return equipment_lv.ToString() + '^' + equipment_quality.ToString();
		}
		public delegate bool equipment_levelupFilter(equipment_levelup obj);
		/// <summary>
		/// Testing equipment_quality in the filter lists every level of one quality, but the
		/// returned list is not sorted by level.
		/// </summary>
		public static List<equipment_levelup> Find(equipment_levelupFilter filter)
		{
			List<equipment_levelup> list = new List<equipment_levelup>();
			foreach(var item in _dict_)
			{
				if(filter(item.Value))
				{
					list.Add(item.Value);
				}
			}
			return list;
		}
		public static bool HasInstance(int equipment_lv, int equipment_quality)
		{
			string key = equipment_lv.ToString() + '^' + equipment_quality.ToString();
			return _dict_.ContainsKey(key);
		}
		public static void AddInstance(equipment_levelup obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				Debug.LogWarning("在名为equipment_levelup的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}
		public static equipment_levelup GetInstance(int equipment_lv, int equipment_quality)
		{
			// Returns null until Initialize has run, then throws for a missing pair of level and
			// quality.
			if(!_isInited_)
			{
				return null;
			}
			string key = equipment_lv.ToString() + '^' + equipment_quality.ToString();
			equipment_levelup ret = null;
			if(!_dict_.TryGetValue(key, out ret))
			{
				throw new System.Exception("在名为equipment_levelup的GDS文件中没有发现key : " + key );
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
