/*
 * Builds a static in-memory table of territory_score_reward rows from pre-split text rows and
 * serves lookups, filtering, counting and runtime insertion over it. Initialize turns each row
 * into an object through CreateInstance and files it in a dictionary under the decimal string of
 * rank_reward_id. GetInstance returns null until Initialize has finished, while Find, HasInstance,
 * AddInstance and GetCount work on whatever the dictionary holds at the time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
	/// <summary>
	/// Generated class for territory_score_reward
	/// </summary>
	public sealed class territory_score_reward
	{
	
	
		/// <summary>
		/// The four nested classes share one layout, and each holds one entry of a reward list:
		/// type from sub-field 0, name from sub-field 1 and count from sub-field 2.
		/// </summary>
		public class composed_rank_reward {
			public int type;
			public string name;
			public int count;
		}
		public class composed_leader_rank_reward {
			public int type;
			public string name;
			public int count;
		}
		public class composed_assistant_leader_rank_reward {
			public int type;
			public string name;
			public int count;
		}
		public class composed_elite_reward {
			public int type;
			public string name;
			public int count;
		}
	
		/// <summary>
		/// Primary key; two rows with the same value make Initialize throw on Dictionary.Add.
		/// </summary>
		public int rank_reward_id;
		public int rank_begin;
		public int rank_end;
		public territory_score_reward.composed_rank_reward[] rank_reward;
		public territory_score_reward.composed_leader_rank_reward[] leader_rank_reward;
		public territory_score_reward.composed_assistant_leader_rank_reward[] assistant_leader_rank_reward;
		public territory_score_reward.composed_elite_reward[] elite_reward;
	
		/// <summary>
		/// Keyed by the int's ToString, so id 7 is stored under "7"; it is shared by every static
		/// method and nothing here removes entries.
		/// </summary>
		private static Dictionary<string,territory_score_reward> _dict_ = new Dictionary<string,territory_score_reward>();
		/// <summary>
		/// Set only after every row is added; if a row throws midway the flag stays false, while
		/// the rows added before it remain in _dict_.
		/// </summary>
		private static bool _isInited_ = false;
		
		/// <summary>
		/// CSV table is already loaded? Do noting if it is.
		/// </summary>
		public static void Initialize(List<string[]> data)
		{
			// Without this early return a second call would re-add every row and Dictionary.Add
			// would throw on the first repeated key.
			if( _isInited_ )
			{
				return;
			}
		
			foreach (var objArr in data )
			{
				var newObj = CreateInstance(objArr);
				var keyInDict = newObj.GetKeyInDict();
				// Throws ArgumentException on a repeated key, including a key inserted earlier
				// through AddInstance.
				_dict_.Add(keyInDict,newObj);
			}
									
			_isInited_ = true;
		} 
		
        /// <summary>
        /// create an instance and fillin the fields.
        /// </summary>
        private static territory_score_reward CreateInstance(string[] objArr)
		{
	        var newObj = new territory_score_reward();
            // Columns are read by position: 0 id, 1 rank_begin, 2 rank_end, 3 to 6 the four reward
            // lists, so a row with fewer than 7 cells throws IndexOutOfRangeException.
            newObj.rank_reward_id = CSVParser.GetAsInt(objArr[0]);
            newObj.rank_begin = CSVParser.GetAsInt(objArr[1]);
            newObj.rank_end = CSVParser.GetAsInt(objArr[2]);
            {
                // Two-level split: GetAsStructArray breaks the cell into entries, then
                // GetAsMetaArray breaks each entry into fields, which must number at least three;
                // the array length equals the entry count, so a cell with no entries gives an
                // empty array rather than null.
                string[] s_s_1 = CSVParser.GetAsStructArray(objArr[3]);
                newObj.rank_reward = new territory_score_reward.composed_rank_reward[s_s_1.Length];
                for( int i=0; i<s_s_1.Length; i++ )
                {
                    territory_score_reward.composed_rank_reward c_rank_reward = new territory_score_reward.composed_rank_reward();
                    string[] s_s_2 = CSVParser.GetAsMetaArray(s_s_1[i]);
                    c_rank_reward.type = CSVParser.GetAsInt(s_s_2[0]);
                    // Interning lets equal names across all rows share one string instance.
                    c_rank_reward.name = string.Intern(CSVParser.GetAsString(s_s_2[1]));
                    c_rank_reward.count = CSVParser.GetAsInt(s_s_2[2]);
                    newObj.rank_reward[i] = c_rank_reward;
                }
            }
            {
                string[] s_s_1 = CSVParser.GetAsStructArray(objArr[4]);
                newObj.leader_rank_reward = new territory_score_reward.composed_leader_rank_reward[s_s_1.Length];
                for( int i=0; i<s_s_1.Length; i++ )
                {
                    territory_score_reward.composed_leader_rank_reward c_leader_rank_reward = new territory_score_reward.composed_leader_rank_reward();
                    string[] s_s_2 = CSVParser.GetAsMetaArray(s_s_1[i]);
                    c_leader_rank_reward.type = CSVParser.GetAsInt(s_s_2[0]);
                    c_leader_rank_reward.name = string.Intern(CSVParser.GetAsString(s_s_2[1]));
                    c_leader_rank_reward.count = CSVParser.GetAsInt(s_s_2[2]);
                    newObj.leader_rank_reward[i] = c_leader_rank_reward;
                }
            }
            {
                string[] s_s_1 = CSVParser.GetAsStructArray(objArr[5]);
                newObj.assistant_leader_rank_reward = new territory_score_reward.composed_assistant_leader_rank_reward[s_s_1.Length];
                for( int i=0; i<s_s_1.Length; i++ )
                {
                    territory_score_reward.composed_assistant_leader_rank_reward c_assistant_leader_rank_reward = new territory_score_reward.composed_assistant_leader_rank_reward();
                    string[] s_s_2 = CSVParser.GetAsMetaArray(s_s_1[i]);
                    c_assistant_leader_rank_reward.type = CSVParser.GetAsInt(s_s_2[0]);
                    c_assistant_leader_rank_reward.name = string.Intern(CSVParser.GetAsString(s_s_2[1]));
                    c_assistant_leader_rank_reward.count = CSVParser.GetAsInt(s_s_2[2]);
                    newObj.assistant_leader_rank_reward[i] = c_assistant_leader_rank_reward;
                }
            }
            {
                string[] s_s_1 = CSVParser.GetAsStructArray(objArr[6]);
                newObj.elite_reward = new territory_score_reward.composed_elite_reward[s_s_1.Length];
                for( int i=0; i<s_s_1.Length; i++ )
                {
                    territory_score_reward.composed_elite_reward c_elite_reward = new territory_score_reward.composed_elite_reward();
                    string[] s_s_2 = CSVParser.GetAsMetaArray(s_s_1[i]);
                    c_elite_reward.type = CSVParser.GetAsInt(s_s_2[0]);
                    c_elite_reward.name = string.Intern(CSVParser.GetAsString(s_s_2[1]));
                    c_elite_reward.count = CSVParser.GetAsInt(s_s_2[2]);
                    newObj.elite_reward[i] = c_elite_reward;
                }
            }

			return newObj;
		}
		
		/// <summary>
		/// Obtain the primary key(in string type) of the item.
		/// </summary>
		private string GetKeyInDict() {
            // Must produce the same text that HasInstance and GetInstance build from their int
            // argument, or lookups miss.
            return rank_reward_id.ToString();
		}

		/// <summary>
		/// Fetch all instances of this table. Pass in a lambda function for conditional filtering.
		/// E.g. Find(x=>x.keyField.Contains("something");
		/// </summary>
		public delegate bool territory_score_rewardFilter(territory_score_reward obj);
		/// <summary>
		/// Visits every entry in dictionary enumeration order, not id order, and returns a new list
		/// that is empty when nothing matches; a null filter throws when the first entry is
		/// checked.
		/// </summary>
		public static List<territory_score_reward> Find( territory_score_rewardFilter filter)
		{
			List<territory_score_reward> res = new List<territory_score_reward>();
			
			foreach (var kvp in _dict_) {
				if( filter(kvp.Value) )
				{
					res.Add(kvp.Value);
				}
			}
			
			return res;
		}
		
		/// <summary>
		/// Check the existance of an instance by the key. For this table the key is rank_reward_id.
		/// </summary>
		public static bool HasInstance(int rank_reward_id)
		{
			// Also works before Initialize and returns false while the dictionary is empty.
			string key = rank_reward_id.ToString();
			return _dict_.ContainsKey( key );
		}

		/// <summary>
		/// Runtime Add a new instance into the data.
		/// <param name ="obj">The new instance to add.</param>
		/// </summary>
		public static void AddInstance( territory_score_reward obj)
		{
			string key = obj.GetKeyInDict(); 
			// A repeated key is logged and dropped, and the object already stored is kept.
			if( _dict_.ContainsKey(key) )
			{
				Debug.LogWarning("在名为territory_score_reward的GDS文件中已经存在: " + key );
				return;
			}
			
			_dict_.Add(key, obj);
		}

		/// <summary>
		/// Fetch an instance by the key. For this table the key is rank_reward_id. Make sure you have called Initialize
		/// before this.
		/// </summary>
		public static territory_score_reward GetInstance(int rank_reward_id)
		{
			// Before Initialize a caller gets null, while after it a missing key throws, so
			// callers face two kinds of failure.
			if( _isInited_ == false )
			{
				return null;
			}

			string key = rank_reward_id.ToString();
			territory_score_reward res = null;
			if( !_dict_.TryGetValue(key, out res ) )
			{
				// Calling HasInstance first avoids this exception for a key that may be absent.
				throw new System.Exception("在名为territory_score_reward的GDS文件中没有发现key : " + key );
			}

			return res;
		}

		/// <summary>
		/// Return the item number in the table.
		/// </summary>
		public static int GetCount()
		{
			// Counts rows loaded by Initialize plus any added through AddInstance.
			return _dict_.Count;
		}

	}
}
