/*
 * Holds lucky draw rows as lucky_draw objects in one static dictionary keyed by luckydraw_type.
 * Initialize turns each string row into an object through CreateInstance and stores it under the
 * key from GetKeyInDict, then sets the flag that GetInstance checks. AddInstance, HasInstance,
 * Find and GetCount read or extend the same dictionary without checking that flag, so entries
 * added before Initialize are visible to them while GetInstance still returns null.
 */
namespace GDSKit
{
	using UnityEngine;
	using System;
	using Object = System.Object;
	using System.Collections.Generic;

	/// <summary>
	/// This class should be auto generated.
	/// </summary>
	public sealed class lucky_draw
	{
		public string luckydraw_type;
		public int second_time_luckydraw_id;
		public int ten_time_luckydraw_id;
		public int luckydraw_id;
		public int need_condition;
		public int free_time_day;
		public int free_countdown;
		public composed_luckydraw_consume luckydraw_consume;
		public composed_luckydraw_buy_itme luckydraw_buy_itme;
		public int draw_time;
		public int special_luckydraw_id;
		public composed_general_show[] general_show;
		
		
		
		private static Dictionary<string, lucky_draw> _dict_ = new Dictionary<string, lucky_draw>();
		private static bool _isInited_ = false;
		
		/// <summary>
		/// Only the first call reads data; later calls return at once. A key seen twice, in the
		/// rows or already added through AddInstance, makes Dictionary.Add throw ArgumentException
		/// before the flag is set.
		/// </summary>
		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
				return;
			foreach(string[] obj in data)
			{
				lucky_draw instance = (lucky_draw)CreateInstance(obj);
				string key = instance.GetKeyInDict();
				_dict_.Add(key, instance);
			}	
			_isInited_ = true;
		}
		
		/// <summary>
		/// Columns 0 to 11 are read by fixed position, so a row needs at least twelve cells.
		/// Columns 7 and 8 each split into three parts (type, name, quantity), column 11 into a
		/// list, and strings are interned so equal values share one instance.
		/// </summary>
		private static lucky_draw CreateInstance(string[] objArr)
		{
			lucky_draw obj = new lucky_draw();
			obj.luckydraw_type = string.Intern(CSVParser.GetAsString(objArr[0]));
			obj.second_time_luckydraw_id = CSVParser.GetAsInt(objArr[1]);
			obj.ten_time_luckydraw_id = CSVParser.GetAsInt(objArr[2]);
			obj.luckydraw_id = CSVParser.GetAsInt(objArr[3]);
			obj.need_condition = CSVParser.GetAsInt(objArr[4]);
			obj.free_time_day = CSVParser.GetAsInt(objArr[5]);
			obj.free_countdown = CSVParser.GetAsInt(objArr[6]);
			string[] tempArr7 = CSVParser.GetAsStructData(objArr[7]);
			obj.luckydraw_consume = new composed_luckydraw_consume();
			obj.luckydraw_consume.consume_type = CSVParser.GetAsInt(tempArr7[0]);
			obj.luckydraw_consume.consume_name = string.Intern(CSVParser.GetAsString(tempArr7[1]));
			obj.luckydraw_consume.consume_quantity = CSVParser.GetAsInt(tempArr7[2]);
			string[] tempArr8 = CSVParser.GetAsStructData(objArr[8]);
			obj.luckydraw_buy_itme = new composed_luckydraw_buy_itme();
			obj.luckydraw_buy_itme.itme_type = CSVParser.GetAsInt(tempArr8[0]);
			obj.luckydraw_buy_itme.itme_name = string.Intern(CSVParser.GetAsString(tempArr8[1]));
			obj.luckydraw_buy_itme.itme_quantity = CSVParser.GetAsInt(tempArr8[2]);
			obj.draw_time = CSVParser.GetAsInt(objArr[9]);
			obj.special_luckydraw_id = CSVParser.GetAsInt(objArr[10]);
			// Each list entry is split again and only its first part is kept as the general name;
			// a list with no entries gives a zero-length array.
			string[] tempArr11 = CSVParser.GetAsStructArray(objArr[11]);
			obj.general_show = new composed_general_show[tempArr11.Length];
			for (int index0 = 0; index0 < tempArr11.Length; index0++)
			{
				var obj0 = new composed_general_show();
				string[] tempArr12 = CSVParser.GetAsMetaArray(tempArr11[index0]);
				obj0.show_general_name = string.Intern(CSVParser.GetAsString(tempArr12[0]));
				obj.general_show[index0] = obj0;
			}
			
			
			return obj;
		}
		public class composed_luckydraw_consume
		{
			public int consume_type;
			public string consume_name;
			public int consume_quantity;
		}
		public class composed_luckydraw_buy_itme
		{
			public int itme_type;
			public string itme_name;
			public int itme_quantity;
		}
		public class composed_general_show
		{
			public string show_general_name;
		}
		
		///<summary>
		///用于自定义查询方法的委托
		///</summary>
		public delegate bool lucky_drawFilter(lucky_draw obj);
		
		private string GetKeyInDict()
		{
			return luckydraw_type.ToString();
		}
		
		///<summary>
		///使用自定义委托表达式来查询需要的对象
		///</summary>
		///<param name="filter">自定义委托表达式</param>
		///<returns>满足自定义委托表达式的对象，以列表的形式返回</returns>
		public static List<lucky_draw> Find(lucky_drawFilter filter)
		{
			List<lucky_draw> result = new List<lucky_draw>();
			foreach(KeyValuePair<string, lucky_draw> kvPair in _dict_)
			{
				if(filter(kvPair.Value))
					result.Add(kvPair.Value);
			}
			return result;
		}

		/// <summary>
		/// Checks the dictionary only, not the init flag; a null argument throws
		/// NullReferenceException at ToString.
		/// </summary>
		public static bool HasInstance( string luckydraw_type )
		{
			string key = luckydraw_type.ToString();
			return _dict_.ContainsKey(key);
		}
		
		/// <summary>
		/// On a duplicate key it logs a warning and keeps the existing entry rather than replacing
		/// it.
		/// </summary>
		public static void AddInstance(lucky_draw obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				UnityEngine.Debug.LogWarning("在名为"+"lucky_draw"+"的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}

		/// <summary>
		/// Returns null until Initialize has run, even for keys added through AddInstance; after
		/// that a missing key throws Exception with the key in its message.
		/// </summary>
		public static lucky_draw GetInstance( string luckydraw_type )
		{
			if(!_isInited_)
				return null;
			
			string key = luckydraw_type.ToString();
			lucky_draw result = null;
			if (!_dict_.TryGetValue(key, out result))
			{
				throw new Exception("在名为"+"lucky_draw"+"的GDS文件中没有发现key : " + key );
			}
			return result;
		}
		public static int GetCount(){
			return _dict_.Count;
		}
	}
}
