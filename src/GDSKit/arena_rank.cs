using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
	/// <summary>
	/// arena rank entity.
	/// </summary>
	public sealed class arena_rank
	{
		/// <summary>
		/// Rows keyed by range alone. GetInstance cannot search by rank_up or rank_low, so a lookup
		/// on those goes through Find.
		/// </summary>
		private static Dictionary< string, arena_rank > _dict_ = new Dictionary< string, arena_rank >();
		
		private static bool _isInited_ = false;
		
		public delegate bool arena_rankFilter(arena_rank obj);
		
		public int range;
		
		public int rank_up;
		
		public int rank_low;
		
		public int area_spacing;
		
		public int gold_reward;
		
		public class composed_rank_reward
		{
			public int type;
			public string id;
			public int number;
			
		}
		
		public composed_rank_reward[] rank_reward;
		
		/// <summary>
		/// Initialize with the specified data.
		/// </summary>
		/// <param name="data">Data.</param>
		public static void Initialize(List< string[] > data)
		{
			// Repeated calls are ignored, so the loaded rows cannot be replaced here.
			if (_isInited_)
			{
				return;
			}

			// Two rows with the same range make Add throw and stop the load partway.
			foreach (string[] objArr in data)
			{
				//1 create instance
				arena_rank obj = CreateInstance(objArr);
				//2 get instance key in dictionary
				string dictKey = obj.GetKeyInDict();
				//3 store instance in dictionary
				_dict_.Add(dictKey, obj);
			}
			
			// Remains false if a row throws, while the rows before it stay stored.
			_isInited_ = true;
		}
		
		/// <summary>
		/// Creates the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		/// <param name="objArr">Object arr.</param>
		private static arena_rank CreateInstance(string[] objArr)
		{
			
			// Cells by position: 0 range, 1 rank_up, 2 rank_low, 3 area_spacing, 4 gold_reward, 5
			// reward list.
			arena_rank obj = new arena_rank();
			
			//range Int32
			
			
			obj.range = CSVParser.GetAsInt(objArr[0]);
			
			//rank_up Int32
			
			
			obj.rank_up = CSVParser.GetAsInt(objArr[1]);
			
			//rank_low Int32
			
			
			obj.rank_low = CSVParser.GetAsInt(objArr[2]);
			
			//area_spacing Int32
			
			
			obj.area_spacing = CSVParser.GetAsInt(objArr[3]);
			
			//gold_reward Int32
			
			
			obj.gold_reward = CSVParser.GetAsInt(objArr[4]);

			//rank_reward StructArray

			string[] rank_reward_data = CSVParser.GetAsStructArray(objArr[5]);

			// Sized to the number of entries in the reward cell, with one composed_rank_reward per
			// entry in sheet order.
			obj.rank_reward = new composed_rank_reward[rank_reward_data.Length]; 

			for(int index_rank_reward = 0 ; index_rank_reward < rank_reward_data.Length ; index_rank_reward++)
			{
				composed_rank_reward obj_rank_reward = new composed_rank_reward();			
				// Each entry must split into at least three parts: type, id, number.
				string[] _obj_rank_reward = CSVParser.GetAsMetaArray(rank_reward_data[index_rank_reward]);
				//type Int32
				
				obj_rank_reward.type = CSVParser.GetAsInt(_obj_rank_reward[0]);
				//id String
				
				obj_rank_reward.id = string.Intern(CSVParser.GetAsString(_obj_rank_reward[1]));
				//number Int32
				
				obj_rank_reward.number = CSVParser.GetAsInt(_obj_rank_reward[2]);
				obj.rank_reward[index_rank_reward] = obj_rank_reward;
			}
			
			
			return obj;
		}
		
		/// <summary>
		/// Gets the key in dictionary.
		/// </summary>
		/// <returns>The key in dictionary.</returns>
		private string GetKeyInDict()
		{
			return range.ToString();
		}
		
		/// <summary>
		/// Find the specified filter.
		/// </summary>
		/// <param name="filter">Filter.</param>
		public static List< arena_rank > Find(arena_rankFilter filter)
		{
			List< arena_rank > retList = new List< arena_rank >();
			// Gives a fresh list of the stored rows, whose reward arrays are shared with the
			// table. The order is not defined.
			foreach (KeyValuePair< string, arena_rank > kvp in _dict_)
			{
				if (filter(kvp.Value))
				{
					retList.Add(kvp.Value);
				}
			}
			return retList;
		}
		
						
		/// <summary>
		/// Determines whether this instance has instance the specified range.
		/// </summary>
		/// <returns><c>true</c> if this instance has instance the specified range; otherwise, <c>false</c>.</returns>
		/// <param name="range">Range.</param>		
		public static bool HasInstance(int range)
		{
			// No initialization check, so this is false for any range before loading.
			string dictKey = range.ToString();
			return _dict_.ContainsKey(dictKey);
		}
		
						
		/// <summary>
		/// Adds the instance.
		/// </summary>
		/// <param name="obj">Object.</param>
		public static void AddInstance(arena_rank obj)
		{
			string dictKey  = obj.GetKeyInDict();
			
			// Keeps the existing row for a range and only warns about the new one.
			if (_dict_.ContainsKey(dictKey))
			{
				Debug.LogWarning("在名为arena_rank的GDS文件中已经存在: "+dictKey);
				return;
			}
			
			_dict_.Add(dictKey, obj);
		}
		
						
		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		/// <param name="range">Range.</param>		
		public static arena_rank GetInstance(int range)
		{
			// Null before Initialize. After it, an unknown range throws.
			if (!_isInited_)
			{
				return null;
			}

			string dictKey = range.ToString();
			arena_rank obj = null;
			if (!_dict_.TryGetValue(dictKey, out obj))
			{
				throw new Exception("在名为arena_rank的GDS文件中没有发现key : "+dictKey);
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
