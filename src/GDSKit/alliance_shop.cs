using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
	/// <summary>
	/// alliance shop entity.
	/// </summary>
	public sealed class alliance_shop
	{
		/// <summary>
		/// Alliance wares keyed by ware_id as its decimal string, so ware 305 is stored under
		/// "305". ware_order is only a field and nothing here sorts by it.
		/// </summary>
		private static Dictionary< string, alliance_shop > _dict_ = new Dictionary< string, alliance_shop >();
		
		private static bool _isInited_ = false;
		
		public delegate bool alliance_shopFilter(alliance_shop obj);
		
		public int ware_id;
		
		public class composed_ware_content
		{
			public int ware_type;
			public string ware_name;
			public int ware_quantity;
			
		}
		
		public composed_ware_content ware_content;
		
		public int limit_alliance_level;
		
		public int ware_order;
		
		public int ware_price;
		
		/// <summary>
		/// Initialize with the specified data.
		/// </summary>
		/// <param name="data">Data.</param>
		public static void Initialize(List< string[] > data)
		{
			// A second call returns at once and leaves the loaded rows unchanged.
			if (_isInited_)
			{
				return;
			}

			// A repeated ware_id in the sheet makes Add throw partway through the load.
			foreach (string[] objArr in data)
			{
				//1 create instance
				alliance_shop obj = CreateInstance(objArr);
				//2 get instance key in dictionary
				string dictKey = obj.GetKeyInDict();
				//3 store instance in dictionary
				_dict_.Add(dictKey, obj);
			}
			
			// Stays false if any row throws, even though the earlier rows were already stored.
			_isInited_ = true;
		}
		
		/// <summary>
		/// Creates the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		/// <param name="objArr">Object arr.</param>
		private static alliance_shop CreateInstance(string[] objArr)
		{
			
			// Cells by position: 0 ware_id, 1 packed content, 2 limit_alliance_level, 3
			// ware_order, 4 ware_price. A shorter row throws IndexOutOfRangeException.
			alliance_shop obj = new alliance_shop();
			
			//ware_id Int32
			
			
			obj.ware_id = CSVParser.GetAsInt(objArr[0]);
			
			//ware_content StructData
			
			
			string[] ware_content_data = CSVParser.GetAsStructData(objArr[1]);
			
			// The content cell must split into at least three parts, in the order type, name,
			// quantity.
			obj.ware_content = new composed_ware_content(); 
			
			//ware_type Int32
			
			obj.ware_content.ware_type = CSVParser.GetAsInt(ware_content_data[0]);
			
			//ware_name String
			
			obj.ware_content.ware_name = string.Intern(CSVParser.GetAsString(ware_content_data[1]));
			
			//ware_quantity Int32
			
			obj.ware_content.ware_quantity = CSVParser.GetAsInt(ware_content_data[2]);
			
			
			//limit_alliance_level Int32
			
			
			obj.limit_alliance_level = CSVParser.GetAsInt(objArr[2]);
			
			//ware_order Int32
			
			
			obj.ware_order = CSVParser.GetAsInt(objArr[3]);
			
			//ware_price Int32
			
			
			obj.ware_price = CSVParser.GetAsInt(objArr[4]);
			
			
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
		public static List< alliance_shop > Find(alliance_shopFilter filter)
		{
			List< alliance_shop > retList = new List< alliance_shop >();
			// Each call gives a new list of the stored objects in undefined dictionary order.
			// Callers wanting ware_order order must sort.
			foreach (KeyValuePair< string, alliance_shop > kvp in _dict_)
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
			string dictKey = ware_id.ToString();
			// No initialization check, so this is false for every id before loading.
			return _dict_.ContainsKey(dictKey);
		}
		
						
		/// <summary>
		/// Adds the instance.
		/// </summary>
		/// <param name="obj">Object.</param>
		public static void AddInstance(alliance_shop obj)
		{
			string dictKey  = obj.GetKeyInDict();
			
			// The first object for a ware_id wins, and a later one is dropped with a warning.
			if (_dict_.ContainsKey(dictKey))
			{
				Debug.LogWarning("在名为alliance_shop的GDS文件中已经存在: "+dictKey);
				return;
			}
			
			_dict_.Add(dictKey, obj);
		}
		
						
		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		/// <param name="ware_id">Ware identifier.</param>		
		public static alliance_shop GetInstance(int ware_id)
		{
			// Returns null before Initialize. After it, an unknown ware_id throws.
			if (!_isInited_)
			{
				return null;
			}

			string dictKey = ware_id.ToString();
			alliance_shop obj = null;
			if (!_dict_.TryGetValue(dictKey, out obj))
			{
				throw new Exception("在名为alliance_shop的GDS文件中没有发现key : "+dictKey);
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
