/*
 * Holds the starting attribute settings for each pairing of equipment quality and part in a static
 * dictionary keyed by those two ints joined with '^'. Initialize reads six int cells per row
 * through CreateInstance and stores each object once. GetInstance and HasInstance look rows up by
 * the same pair.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GDSKit
{
	public sealed class equipment_initial
	{
		//以下自动生成，请勿手动编辑
		public int  equipment_quality;
		public int  equipment_part;
		public int  fix_attribute;
		public int  random_attribute_1;
		public int  random_attribute_2;
		public int  random_attribute_3;

		#region _dict_
		private static Dictionary<string, equipment_initial> _dict_ = new Dictionary<string, equipment_initial>();
		private static bool _isInited_ = false;
		public static void Initialize(List<string[]> data)
		{
			if(_isInited_)
			{
				return;
			}
			foreach(string[] objArr in data)
			{
				equipment_initial obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				_dict_.Add(key, obj);
			}
			_isInited_ = true;
		}
		private static equipment_initial CreateInstance(string[] objArr)
		{
			equipment_initial obj = new equipment_initial();
			obj.equipment_quality = CSVParser.GetAsInt(objArr[0]);
			obj.equipment_part = CSVParser.GetAsInt(objArr[1]);
			// fix_attribute and the three random_attribute fields are plain ints from columns 2 to
			// 5, kept as parsed.
			obj.fix_attribute = CSVParser.GetAsInt(objArr[2]);
			obj.random_attribute_1 = CSVParser.GetAsInt(objArr[3]);
			obj.random_attribute_2 = CSVParser.GetAsInt(objArr[4]);
			obj.random_attribute_3 = CSVParser.GetAsInt(objArr[5]);
			return obj;
		}
		private string GetKeyInDict()
		{
			// Quality 4 and part 2 give key "4^2". Two rows with the same pair make Initialize
			// throw at Dictionary.Add.
			return equipment_quality.ToString() + '^' + equipment_part.ToString();
		}
		public delegate bool equipment_initialFilter(equipment_initial obj);
		public static List<equipment_initial> Find(equipment_initialFilter filter)
		{
			List<equipment_initial> list = new List<equipment_initial>();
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
		/// Takes the quality first and then the part, matching GetKeyInDict.
		/// </summary>
		public static bool HasInstance(int equipment_quality, int equipment_part)
		{
			string key = equipment_quality.ToString() + '^' + equipment_part.ToString();
			return _dict_.ContainsKey(key);
		}
		public static void AddInstance(equipment_initial obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				Debug.LogWarning("在名为equipment_initial的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}
		/// <summary>
		/// Returns null before initialization and throws for an unknown pair after it, so
		/// HasInstance is the way to test for a pair without an exception.
		/// </summary>
		public static equipment_initial GetInstance(int equipment_quality, int equipment_part)
		{
			if(!_isInited_)
			{
				return null;
			}
			string key = equipment_quality.ToString() + '^' + equipment_part.ToString();
			equipment_initial ret = null;
			if(!_dict_.TryGetValue(key, out ret))
			{
				throw new System.Exception("在名为equipment_initial的GDS文件中没有发现key : " + key );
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
