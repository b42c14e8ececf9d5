/*
 * Looks up refresh price rows by refresh_counts, stored as decimal text in a static dictionary
 * that Initialize fills once from rows and that GetInstance reads only afterwards.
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
	public sealed class mystery_shop_refresh
	{
		public int refresh_counts;
		public int refresh_price;
		
		
		
		private static Dictionary<string, mystery_shop_refresh> _dict_ = new Dictionary<string, mystery_shop_refresh>();
		private static bool _isInited_ = false;
		
		/// <summary>
		/// Only the first call loads rows; two rows with the same count make Dictionary.Add throw
		/// ArgumentException and leave the flag false.
		/// </summary>
		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
				return;
			foreach(string[] obj in data)
			{
				mystery_shop_refresh instance = (mystery_shop_refresh)CreateInstance(obj);
				string key = instance.GetKeyInDict();
				_dict_.Add(key, instance);
			}	
			_isInited_ = true;
		}
		
		/// <summary>
		/// Column 0 is the count used as the key and column 1 the price.
		/// </summary>
		private static mystery_shop_refresh CreateInstance(string[] objArr)
		{
			return new mystery_shop_refresh(){
				refresh_counts = CSVParser.GetAsInt(objArr[0]),
				refresh_price = CSVParser.GetAsInt(objArr[1])
			};
		}
		
		///<summary>
		///用于自定义查询方法的委托
		///</summary>
		public delegate bool mystery_shop_refreshFilter(mystery_shop_refresh obj);
		
		private string GetKeyInDict()
		{
			return refresh_counts.ToString();
		}
		
		///<summary>
		///使用自定义委托表达式来查询需要的对象
		///</summary>
		///<param name="filter">自定义委托表达式</param>
		///<returns>满足自定义委托表达式的对象，以列表的形式返回</returns>
		public static List<mystery_shop_refresh> Find(mystery_shop_refreshFilter filter)
		{
			List<mystery_shop_refresh> result = new List<mystery_shop_refresh>();
			foreach(KeyValuePair<string, mystery_shop_refresh> kvPair in _dict_)
			{
				if(filter(kvPair.Value))
					result.Add(kvPair.Value);
			}
			return result;
		}

		/// <summary>
		/// Works with or without Initialize, checking only the dictionary.
		/// </summary>
		public static bool HasInstance( int refresh_counts )
		{
			string key = refresh_counts.ToString();
			return _dict_.ContainsKey(key);
		}
		
		/// <summary>
		/// A count already present only logs a warning; the stored row is not replaced.
		/// </summary>
		public static void AddInstance(mystery_shop_refresh obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				UnityEngine.Debug.LogWarning("在名为"+"mystery_shop_refresh"+"的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}

		/// <summary>
		/// For refresh_counts 3 the key is "3". Null is returned before Initialize, and after it a
		/// count with no row throws Exception rather than giving null.
		/// </summary>
		public static mystery_shop_refresh GetInstance( int refresh_counts )
		{
			if(!_isInited_)
				return null;
			
			string key = refresh_counts.ToString();
			mystery_shop_refresh result = null;
			if (!_dict_.TryGetValue(key, out result))
			{
				throw new Exception("在名为"+"mystery_shop_refresh"+"的GDS文件中没有发现key : " + key );
			}
			return result;
		}
		public static int GetCount(){
			return _dict_.Count;
		}
	}
}
