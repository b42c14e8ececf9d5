/*
 * Maps an attribute pond id to a single attribute type and value, holding the rows in a static
 * dictionary keyed by the id as text. Initialize reads three int cells per row through
 * CreateInstance and stores each object once. GetInstance and HasInstance turn an int id into the
 * same text key.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GDSKit
{
	public sealed class equipment_attribute_table
	{
		//以下自动生成，请勿手动编辑
		public int  equipment_attribute_pond_id;
		public int  equipment_attribute_tpye;
		public int  equipment_attribute_value;

		#region _dict_
		private static Dictionary<string, equipment_attribute_table> _dict_ = new Dictionary<string, equipment_attribute_table>();
		private static bool _isInited_ = false;
		/// <summary>
		/// The key is the pond id alone, so each id may appear in only one data row. A second row
		/// with the same id makes Dictionary.Add throw.
		/// </summary>
		public static void Initialize(List<string[]> data)
		{
			if(_isInited_)
			{
				return;
			}
			foreach(string[] objArr in data)
			{
				equipment_attribute_table obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				_dict_.Add(key, obj);
			}
			_isInited_ = true;
		}
		private static equipment_attribute_table CreateInstance(string[] objArr)
		{
			equipment_attribute_table obj = new equipment_attribute_table();
			obj.equipment_attribute_pond_id = CSVParser.GetAsInt(objArr[0]);
			obj.equipment_attribute_tpye = CSVParser.GetAsInt(objArr[1]);
			obj.equipment_attribute_value = CSVParser.GetAsInt(objArr[2]);
			return obj;
		}
		private string GetKeyInDict()
		{
			// Id 12 becomes key "12", matching the conversion in HasInstance and GetInstance.
			return equipment_attribute_pond_id.ToString();
		}
		public delegate bool equipment_attribute_tableFilter(equipment_attribute_table obj);
		public static List<equipment_attribute_table> Find(equipment_attribute_tableFilter filter)
		{
			List<equipment_attribute_table> list = new List<equipment_attribute_table>();
			foreach(var item in _dict_)
			{
				if(filter(item.Value))
				{
					list.Add(item.Value);
				}
			}
			return list;
		}
		public static bool HasInstance(int equipment_attribute_pond_id)
		{
			string key = equipment_attribute_pond_id.ToString();
			return _dict_.ContainsKey(key);
		}
		/// <summary>
		/// Can run before Initialize. The added row then counts in GetCount, but GetInstance still
		/// returns null until Initialize has run.
		/// </summary>
		public static void AddInstance(equipment_attribute_table obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				Debug.LogWarning("在名为equipment_attribute_table的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}
		/// <summary>
		/// Gives null while the table is uninitialized and throws for an id that is missing
		/// afterwards.
		/// </summary>
		public static equipment_attribute_table GetInstance(int equipment_attribute_pond_id)
		{
			if(!_isInited_)
			{
				return null;
			}
			string key = equipment_attribute_pond_id.ToString();
			equipment_attribute_table ret = null;
			if(!_dict_.TryGetValue(key, out ret))
			{
				throw new System.Exception("在名为equipment_attribute_table的GDS文件中没有发现key : " + key );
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
