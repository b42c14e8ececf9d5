/*
 * Stores mystery shop wares in a static dictionary keyed by ware_id written as decimal text, so
 * the int lookups convert their argument the same way (ware_id 1005 becomes the key "1005").
 * Initialize fills it once from rows through CreateInstance; GetInstance answers only after that,
 * while the other static members use the dictionary at any time.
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
	public sealed class mystery_shop
	{
		public int ware_id;
		public composed_ware_content ware_content;
		public int coin_price_type;
		public int coin_price;
		public int off_price;
		
		
		
		private static Dictionary<string, mystery_shop> _dict_ = new Dictionary<string, mystery_shop>();
		private static bool _isInited_ = false;
		
		/// <summary>
		/// One-shot: later calls return at once. A ware_id seen twice makes Dictionary.Add throw
		/// ArgumentException with the flag still false.
		/// </summary>
		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
				return;
			foreach(string[] obj in data)
			{
				mystery_shop instance = (mystery_shop)CreateInstance(obj);
				string key = instance.GetKeyInDict();
				_dict_.Add(key, instance);
			}	
			_isInited_ = true;
		}
		
		/// <summary>
		/// Column 1 is split into four parts, type, name, quantity and weight, so it must yield at
		/// least four; the price columns follow at 2, 3 and 4.
		/// </summary>
		private static mystery_shop CreateInstance(string[] objArr)
		{
			mystery_shop obj = new mystery_shop();
			obj.ware_id = CSVParser.GetAsInt(objArr[0]);
			string[] tempArr1 = CSVParser.GetAsStructData(objArr[1]);
			obj.ware_content = new composed_ware_content();
			obj.ware_content.ware_type = CSVParser.GetAsInt(tempArr1[0]);
			obj.ware_content.ware_name = string.Intern(CSVParser.GetAsString(tempArr1[1]));
			obj.ware_content.ware_quantity = CSVParser.GetAsInt(tempArr1[2]);
			obj.ware_content.ware_weight = CSVParser.GetAsInt(tempArr1[3]);
			obj.coin_price_type = CSVParser.GetAsInt(objArr[2]);
			obj.coin_price = CSVParser.GetAsInt(objArr[3]);
			obj.off_price = CSVParser.GetAsInt(objArr[4]);
			
			
			return obj;
		}
		public class composed_ware_content
		{
			public int ware_type;
			public string ware_name;
			public int ware_quantity;
			public int ware_weight;
		}
		
		///<summary>
		///用于自定义查询方法的委托
		///</summary>
		public delegate bool mystery_shopFilter(mystery_shop obj);
		
		private string GetKeyInDict()
		{
			return ware_id.ToString();
		}
		
		///<summary>
		///使用自定义委托表达式来查询需要的对象
		///</summary>
		///<param name="filter">自定义委托表达式</param>
		///<returns>满足自定义委托表达式的对象，以列表的形式返回</returns>
		public static List<mystery_shop> Find(mystery_shopFilter filter)
		{
			List<mystery_shop> result = new List<mystery_shop>();
			foreach(KeyValuePair<string, mystery_shop> kvPair in _dict_)
			{
				if(filter(kvPair.Value))
					result.Add(kvPair.Value);
			}
			return result;
		}

		public static bool HasInstance( int ware_id )
		{
			string key = ware_id.ToString();
			return _dict_.ContainsKey(key);
		}
		
		/// <summary>
		/// A repeated ware_id is logged as a warning and the first object is kept.
		/// </summary>
		public static void AddInstance(mystery_shop obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				UnityEngine.Debug.LogWarning("在名为"+"mystery_shop"+"的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}

		/// <summary>
		/// Null until Initialize has run; afterwards an id with no row throws Exception.
		/// </summary>
		public static mystery_shop GetInstance( int ware_id )
		{
			if(!_isInited_)
				return null;
			
			string key = ware_id.ToString();
			mystery_shop result = null;
			if (!_dict_.TryGetValue(key, out result))
			{
				throw new Exception("在名为"+"mystery_shop"+"的GDS文件中没有发现key : " + key );
			}
			return result;
		}
		public static int GetCount(){
			return _dict_.Count;
		}
	}
}
