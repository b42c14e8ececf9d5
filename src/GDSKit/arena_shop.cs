using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
	/// <summary>
	/// arena shop entity.
	/// </summary>
	public sealed class arena_shop
	{
		/// <summary>
		/// Arena wares keyed by ware_id as a decimal string. This dictionary is separate from
		/// alliance_shop's, so one ware_id can exist in both tables.
		/// </summary>
		private static Dictionary< string, arena_shop > _dict_ = new Dictionary< string, arena_shop >();
		
		private static bool _isInited_ = false;
		
		public delegate bool arena_shopFilter(arena_shop obj);
		
		public int ware_id;
		
		/// <summary>
		/// Distinct from alliance_shop.composed_ware_content despite having identical fields, so
		/// the two are not interchangeable.
		/// </summary>
		public class composed_ware_content
		{
			public int ware_type;
			public string ware_name;
			public int ware_quantity;
			
		}
		
		public composed_ware_content ware_content;
		
		public int ware_order;
		
		public int ware_price;
		
		/// <summary>
		/// Initialize with the specified data.
		/// </summary>
		/// <param name="data">Data.</param>
		public static void Initialize(List< string[] > data)
		{
			// Later calls leave the loaded wares unchanged.
			if (_isInited_)
			{
				return;
			}

			// A repeated ware_id in the sheet makes Add throw midway through the load.
			foreach (string[] objArr in data)
			{
				//1 create instance
				arena_shop obj = CreateInstance(objArr);
				//2 get instance key in dictionary
				string dictKey = obj.GetKeyInDict();
				//3 store instance in dictionary
				_dict_.Add(dictKey, obj);
			}
			
			// Stays false if a row throws, while the earlier rows stay stored.
			_isInited_ = true;
		}
		
		/// <summary>
		/// Creates the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		/// <param name="objArr">Object arr.</param>
		private static arena_shop CreateInstance(string[] objArr)
		{
			
			// Cells by position: 0 ware_id, 1 packed content, 2 ware_order, 3 ware_price. There is
			// no level-limit column, unlike alliance_shop.
			arena_shop obj = new arena_shop();
			
			//ware_id Int32
			
			
			obj.ware_id = CSVParser.GetAsInt(objArr[0]);
			
			//ware_content StructData
			
			
			string[] ware_content_data = CSVParser.GetAsStructData(objArr[1]);
			
			// The content cell must split into at least three parts: type, name, quantity.
			obj.ware_content = new composed_ware_content(); 
			
			//ware_type Int32
			
			obj.ware_content.ware_type = CSVParser.GetAsInt(ware_content_data[0]);
			
			//ware_name String
			
			obj.ware_content.ware_name = string.Intern(CSVParser.GetAsString(ware_content_data[1]));
			
			//ware_quantity Int32
			
			obj.ware_content.ware_quantity = CSVParser.GetAsInt(ware_content_data[2]);
			
			
			//ware_order Int32
			
			
			obj.ware_order = CSVParser.GetAsInt(objArr[2]);
			
			//ware_price Int32
			
			
			obj.ware_price = CSVParser.GetAsInt(objArr[3]);
			
			
			return obj;
		}
		
		/// <summary>
		/// Gets the key in dictionary.
		/// </summary>
		/// <returns>The key in dictionary.</returns>
		private string GetKeyInDict()
		{
			return ware_id.ToString();
		}
		
		/// <summary>
		/// Find the specified filter.
		/// </summary>
		/// <param name="filter">Filter.</param>
		public static List< arena_shop > Find(arena_shopFilter filter)
		{
			List< arena_shop > retList = new List< arena_shop >();
			// A fresh list of the stored wares, in undefined order. Sort by ware_order where order
			// matters.
			foreach (KeyValuePair< string, arena_shop > kvp in _dict_)
			{
				if (filter(kvp.Value))
				{
					retList.Add(kvp.Value);
				}
			}
			return retList;
		}
		
						
		/// <summary>
		/// Determines whether this instance has instance the specified ware_id.
		/// </summary>
		/// <returns><c>true</c> if this instance has instance the specified ware_id; otherwise, <c>false</c>.</returns>
		/// <param name="ware_id">Ware identifier.</param>		
		public static bool HasInstance(int ware_id)
		{
			// False for every id before Initialize, since initialization is not checked.
			string dictKey = ware_id.ToString();
			return _dict_.ContainsKey(dictKey);
		}
		
						
		/// <summary>
		/// Adds the instance.
		/// </summary>
		/// <param name="obj">Object.</param>
		public static void AddInstance(arena_shop obj)
		{
			string dictKey  = obj.GetKeyInDict();
			
			// An existing ware_id keeps its row, and only a warning is logged.
			if (_dict_.ContainsKey(dictKey))
			{
				Debug.LogWarning("在名为arena_shop的GDS文件中已经存在: "+dictKey);
				return;
			}
			
			_dict_.Add(dictKey, obj);
		}
		
						
		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		/// <param name="ware_id">Ware identifier.</param>		
		public static arena_shop GetInstance(int ware_id)
		{
			// Null before Initialize. After it, an unknown ware_id throws.
			if (!_isInited_)
			{
				return null;
			}

			string dictKey = ware_id.ToString();
			arena_shop obj = null;
			if (!_dict_.TryGetValue(dictKey, out obj))
			{
				throw new Exception("在名为arena_shop的GDS文件中没有发现key : "+dictKey);
			}
			return obj;
		}
		
		
		/// <summary>
		/// Gets the count.
		/// </summary>
		/// <returns>The count.</returns>
		public static int GetCount()
		{
			return _dict_.Count;
		}
		
	}
}
