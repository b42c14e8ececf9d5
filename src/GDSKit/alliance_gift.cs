using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
	/// <summary>
	/// alliance gift entity.
	/// </summary>
	public sealed class alliance_gift
	{
		/// <summary>
		/// Gift rows keyed by alliance_gift_name itself. The default string comparer is ordinal and
		/// case-sensitive, so names must match the sheet exactly.
		/// </summary>
		private static Dictionary< string, alliance_gift > _dict_ = new Dictionary< string, alliance_gift >();
		
		private static bool _isInited_ = false;
		
		public delegate bool alliance_giftFilter(alliance_gift obj);
		
		public string alliance_gift_name;

		public string alliance_gift_icon;
		
		public int alliance_gift_quality;
		
		public int alliance_gift_get_fund;
		
		public int alliance_gift_get_contribute;
		
		public int alliance_gift_drop_id;
		
		public int alliance_ex;
		
		/// <summary>
		/// Initialize with the specified data.
		/// </summary>
		/// <param name="data">Data.</param>
		public static void Initialize(List< string[] > data)
		{
			// Repeated calls do nothing, so rows cannot be reloaded through this method.
			if (_isInited_)
			{
				return;
			}

			// Two rows with the same gift name make Add throw and stop the load partway.
			foreach (string[] objArr in data)
			{
				//1 create instance
				alliance_gift obj = CreateInstance(objArr);
				//2 get instance key in dictionary
				string dictKey = obj.GetKeyInDict();
				//3 store instance in dictionary
				_dict_.Add(dictKey, obj);
			}
			
			// Reached only when every row has loaded. A throwing row leaves the flag false, with
			// the earlier rows kept.
			_isInited_ = true;
		}
		
		/// <summary>
		/// Creates the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		/// <param name="objArr">Object arr.</param>
		private static alliance_gift CreateInstance(string[] objArr)
		{
			
			// Seven cells are read by position, name first. Interning makes repeated strings share
			// one instance for the life of the process.
			alliance_gift obj = new alliance_gift();
			
			//alliance_gift_name String
			
			
			obj.alliance_gift_name = string.Intern(CSVParser.GetAsString(objArr[0]));
			
			//alliance_gift_icon String
			
			
			obj.alliance_gift_icon = string.Intern(CSVParser.GetAsString(objArr[1]));
			
			//alliance_gift_quality Int32
			
			
			obj.alliance_gift_quality = CSVParser.GetAsInt(objArr[2]);


			//alliance_gift_get_fund Int32
			
			
			obj.alliance_gift_get_fund = CSVParser.GetAsInt(objArr[3]);
			
			//alliance_gift_get_contribute Int32
			
			
			obj.alliance_gift_get_contribute = CSVParser.GetAsInt(objArr[4]);
			
			//alliance_gift_drop_id Int32
			
			
			obj.alliance_gift_drop_id = CSVParser.GetAsInt(objArr[5]);
			
			//alliance_ex Int32
			
			
			obj.alliance_ex = CSVParser.GetAsInt(objArr[6]);
			
			
			return obj;
		}
		
		/// <summary>
		/// Gets the key in dictionary.
		/// </summary>
		/// <returns>The key in dictionary.</returns>
		private string GetKeyInDict()
		{
			// A null name throws NullReferenceException here, so every row needs a name.
			return alliance_gift_name.ToString();
		}
		
		/// <summary>
		/// Find the specified filter.
		/// </summary>
		/// <param name="filter">Filter.</param>
		public static List< alliance_gift > Find(alliance_giftFilter filter)
		{
			List< alliance_gift > retList = new List< alliance_gift >();
			// Builds a fresh list on each call, holding the stored objects themselves. The order
			// follows the dictionary and is not defined.
			foreach (KeyValuePair< string, alliance_gift > kvp in _dict_)
			{
				if (filter(kvp.Value))
				{
					retList.Add(kvp.Value);
				}
			}
			return retList;
		}
		
						
		/// <summary>
		/// Determines whether this instance has instance the specified alliance_gift_name.
		/// </summary>
		/// <returns><c>true</c> if this instance has instance the specified alliance_gift_name; otherwise, <c>false</c>.</returns>
		/// <param name="alliance_gift_name">alliance gift name.</param>		
		public static bool HasInstance(string alliance_gift_name)
		{
			// A null name throws here instead of returning false. There is no initialization
			// check, so this is false before Initialize.
			string dictKey = alliance_gift_name.ToString();
			return _dict_.ContainsKey(dictKey);
		}
		
						
		/// <summary>
		/// Adds the instance.
		/// </summary>
		/// <param name="obj">Object.</param>
		public static void AddInstance(alliance_gift obj)
		{
			string dictKey  = obj.GetKeyInDict();
			
			// Keeps the first object for a name and only logs a warning for the second.
			if (_dict_.ContainsKey(dictKey))
			{
				Debug.LogWarning("在名为alliance_gift的GDS文件中已经存在: "+dictKey);
				return;
			}
			
			_dict_.Add(dictKey, obj);
		}
		
						
		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		/// <param name="alliance_gift_name">alliance gift name.</param>		
		public static alliance_gift GetInstance(string alliance_gift_name)
		{
			// Returns null before Initialize. After it, an unknown name throws instead of
			// returning null.
			if (!_isInited_)
			{
				return null;
			}

			string dictKey = alliance_gift_name.ToString();
			alliance_gift obj = null;
			if (!_dict_.TryGetValue(dictKey, out obj))
			{
				throw new Exception("在名为alliance_gift的GDS文件中没有发现key : "+dictKey);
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
