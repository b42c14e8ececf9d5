using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
	/// <summary>
	/// border fortress reward entity.
	/// </summary>
	public sealed class border_fortress_reward
	{
		/// <summary>
		/// Fortress rewards keyed by reward_id, compared ordinally and case-sensitively, so ids
		/// must match the sheet exactly.
		/// </summary>
		private static Dictionary< string, border_fortress_reward > _dict_ = new Dictionary< string, border_fortress_reward >();
		
		private static bool _isInited_ = false;
		
		public delegate bool border_fortress_rewardFilter(border_fortress_reward obj);
		
		public string reward_id;
		
		/// <summary>
		/// Read as a plain int, so any value in the sheet is kept as is.
		/// </summary>
		public int is_rank_reward;

		public int score_needed;
		
		public int start_rank;
		
		public int end_rank;
		
		public class composed_rewards
		{
			public int type;
			public string id;
			public int number;
			
		}
		
		public composed_rewards[] rewards;
		
		/// <summary>
		/// Initialize with the specified data.
		/// </summary>
		/// <param name="data">Data.</param>
		public static void Initialize(List< string[] > data)
		{
			// Later calls return at once and never replace the loaded rows.
			if (_isInited_)
			{
				return;
			}

			// A repeated reward_id in the sheet makes Add throw and stops the load.
			foreach (string[] objArr in data)
			{
				//1 create instance
				border_fortress_reward obj = CreateInstance(objArr);
				//2 get instance key in dictionary
				string dictKey = obj.GetKeyInDict();
				//3 store instance in dictionary
				_dict_.Add(dictKey, obj);
			}
			
			// Set only after all rows are stored. A throwing row leaves it false, with the earlier
			// rows present.
			_isInited_ = true;
		}
		
		/// <summary>
		/// Creates the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		/// <param name="objArr">Object arr.</param>
		private static border_fortress_reward CreateInstance(string[] objArr)
		{
			
			// Cells by position: 0 reward_id, 1 is_rank_reward, 2 score_needed, 3 start_rank, 4
			// end_rank, 5 reward list.
			border_fortress_reward obj = new border_fortress_reward();
			
			//reward_id String
			
			
			obj.reward_id = string.Intern(CSVParser.GetAsString(objArr[0]));
			
			//is_rank_reward Int32
			
			
			obj.is_rank_reward = CSVParser.GetAsInt(objArr[1]);

			//score_needed Int32
			
			
			obj.score_needed = CSVParser.GetAsInt(objArr[2]);
			
			//start_rank Int32
			
			
			obj.start_rank = CSVParser.GetAsInt(objArr[3]);
			
			//end_rank Int32
			
			
			obj.end_rank = CSVParser.GetAsInt(objArr[4]);

			//rewards StructArray

			string[] rewards_data = CSVParser.GetAsStructArray(objArr[5]);

			// One composed_rewards per entry in the reward cell, kept in sheet order.
			obj.rewards = new composed_rewards[rewards_data.Length]; 

			for(int index_rewards = 0 ; index_rewards < rewards_data.Length ; index_rewards++)
			{
				composed_rewards obj_rewards = new composed_rewards();			
				// Each entry must split into at least three parts: type, id, number.
				string[] _obj_rewards = CSVParser.GetAsMetaArray(rewards_data[index_rewards]);
				//type Int32
				
				obj_rewards.type = CSVParser.GetAsInt(_obj_rewards[0]);
				//id String
				
				obj_rewards.id = string.Intern(CSVParser.GetAsString(_obj_rewards[1]));
				//number Int32
				
				obj_rewards.number = CSVParser.GetAsInt(_obj_rewards[2]);
				obj.rewards[index_rewards] = obj_rewards;
			}
			
			
			return obj;
		}
		
		/// <summary>
		/// Gets the key in dictionary.
		/// </summary>
		/// <returns>The key in dictionary.</returns>
		private string GetKeyInDict()
		{
			// A null reward_id throws NullReferenceException, so every row needs one.
			return reward_id.ToString();
		}
		
		/// <summary>
		/// Find the specified filter.
		/// </summary>
		/// <param name="filter">Filter.</param>
		public static List< border_fortress_reward > Find(border_fortress_rewardFilter filter)
		{
			List< border_fortress_reward > retList = new List< border_fortress_reward >();
			// Returns a new list of the stored rows, whose reward arrays are shared with the
			// table. The order is not defined.
			foreach (KeyValuePair< string, border_fortress_reward > kvp in _dict_)
			{
				if (filter(kvp.Value))
				{
					retList.Add(kvp.Value);
				}
			}
			return retList;
		}
		
						
		/// <summary>
		/// Determines whether this instance has instance the specified reward_id.
		/// </summary>
		/// <returns><c>true</c> if this instance has instance the specified reward_id; otherwise, <c>false</c>.</returns>
		/// <param name="reward_id">Reward identifier.</param>		
		public static bool HasInstance(string reward_id)
		{
			// A null id throws rather than returning false. Before loading, this is false for
			// every id.
			string dictKey = reward_id.ToString();
			return _dict_.ContainsKey(dictKey);
		}
		
						
		/// <summary>
		/// Adds the instance.
		/// </summary>
		/// <param name="obj">Object.</param>
		public static void AddInstance(border_fortress_reward obj)
		{
			string dictKey  = obj.GetKeyInDict();
			
			// A duplicate reward_id is rejected with a warning, and the first row stays.
			if (_dict_.ContainsKey(dictKey))
			{
				Debug.LogWarning("在名为border_fortress_reward的GDS文件中已经存在: "+dictKey);
				return;
			}
			
			_dict_.Add(dictKey, obj);
		}
		
						
		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		/// <param name="reward_id">Reward identifier.</param>		
		public static border_fortress_reward GetInstance(string reward_id)
		{
			// Null before Initialize. After it, an unknown reward_id throws.
			if (!_isInited_)
			{
				return null;
			}

			string dictKey = reward_id.ToString();
			border_fortress_reward obj = null;
			if (!_dict_.TryGetValue(dictKey, out obj))
			{
				throw new Exception("在名为border_fortress_reward的GDS文件中没有发现key : "+dictKey);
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
