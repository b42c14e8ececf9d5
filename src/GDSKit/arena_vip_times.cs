using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
	/// <summary>
	/// arena vip times entity.
	/// </summary>
	public sealed class arena_vip_times
	{
		/// <summary>
		/// One row per buy_times value, stored as its decimal string, so buy_times 3 is stored
		/// under "3".
		/// </summary>
		private static Dictionary< string, arena_vip_times > _dict_ = new Dictionary< string, arena_vip_times >();
		
		private static bool _isInited_ = false;
		
		public delegate bool arena_vip_timesFilter(arena_vip_times obj);
		
		public int buy_times;
		
		public int need_gold;
		/// <summary>
		/// Initialize with the specified data.
		/// </summary>
		/// <param name="data">Data.</param>
		public static void Initialize(List< string[] > data)
		{
			// A repeated call returns without reloading.
			if (_isInited_)
			{
				return;
			}

			// Two rows with the same buy_times make Add throw partway through.
			foreach (string[] objArr in data)
			{
				//1 create instance
				arena_vip_times obj = CreateInstance(objArr);
				//2 get instance key in dictionary
				string dictKey = obj.GetKeyInDict();
				//3 store instance in dictionary
				_dict_.Add(dictKey, obj);
			}
			
			// Left false if any row throws, with the earlier rows kept.
			_isInited_ = true;
		}
		
		/// <summary>
		/// Creates the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		/// <param name="objArr">Object arr.</param>
		private static arena_vip_times CreateInstance(string[] objArr)
		{
			
			// Two cells by position: 0 buy_times, 1 need_gold.
			arena_vip_times obj = new arena_vip_times();
			
			//buy_times Int32
			
			
			obj.buy_times = CSVParser.GetAsInt(objArr[0]);
			
			//need_gold Int32
			
			
			obj.need_gold = CSVParser.GetAsInt(objArr[1]);
			
			
			return obj;
		}
		
		/// <summary>
		/// Gets the key in dictionary.
		/// </summary>
		/// <returns>The key in dictionary.</returns>
		private string GetKeyInDict()
		{
			return buy_times.ToString();
		}
		
		/// <summary>
		/// Find the specified filter.
		/// </summary>
		/// <param name="filter">Filter.</param>
		public static List< arena_vip_times > Find(arena_vip_timesFilter filter)
		{
			List< arena_vip_times > retList = new List< arena_vip_times >();
			// Returns a new list of the stored rows in undefined order.
			foreach (KeyValuePair< string, arena_vip_times > kvp in _dict_)
			{
				if (filter(kvp.Value))
				{
					retList.Add(kvp.Value);
				}
			}
			return retList;
		}
		
						
		/// <summary>
		/// Determines whether this instance has instance the specified buy_times.
		/// </summary>
		/// <returns><c>true</c> if this instance has instance the specified buy_times; otherwise, <c>false</c>.</returns>
		/// <param name="buy_times">Buy times.</param>		
		public static bool HasInstance(int buy_times)
		{
			// Call this first when a buy_times value may have no row, because GetInstance throws
			// for it once loaded.
			string dictKey = buy_times.ToString();
			return _dict_.ContainsKey(dictKey);
		}
		
						
		/// <summary>
		/// Adds the instance.
		/// </summary>
		/// <param name="obj">Object.</param>
		public static void AddInstance(arena_vip_times obj)
		{
			string dictKey  = obj.GetKeyInDict();
			
			// Keeps the first row for a buy_times value and only warns about a duplicate.
			if (_dict_.ContainsKey(dictKey))
			{
				Debug.LogWarning("在名为arena_vip_times的GDS文件中已经存在: "+dictKey);
				return;
			}
			
			_dict_.Add(dictKey, obj);
		}
		
						
		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		/// <param name="buy_times">Buy times.</param>		
		public static arena_vip_times GetInstance(int buy_times)
		{
			// Null before Initialize. After it, a buy_times value with no row throws.
			if (!_isInited_)
			{
				return null;
			}

			string dictKey = buy_times.ToString();
			arena_vip_times obj = null;
			if (!_dict_.TryGetValue(dictKey, out obj))
			{
				throw new Exception("在名为arena_vip_times的GDS文件中没有发现key : "+dictKey);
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
