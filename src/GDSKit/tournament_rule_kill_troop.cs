using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
	/// <summary>
	/// Generated class for tournament_rule_kill_troop
	/// </summary>
	public sealed class tournament_rule_kill_troop
	{
	
	
	
		/// <summary>
		/// There are fourteen scores per rule: troop numbers 1 to 7 for domestic kills, then the
		/// same seven for foreign kills.
		/// </summary>
		public string rule_id;
		public int kill_troop_1_domestic;
		public int kill_troop_2_domestic;
		public int kill_troop_3_domestic;
		public int kill_troop_4_domestic;
		public int kill_troop_5_domestic;
		public int kill_troop_6_domestic;
		public int kill_troop_7_domestic;
		public int kill_troop_1_foreign;
		public int kill_troop_2_foreign;
		public int kill_troop_3_foreign;
		public int kill_troop_4_foreign;
		public int kill_troop_5_foreign;
		public int kill_troop_6_foreign;
		public int kill_troop_7_foreign;
	
		private static Dictionary<string,tournament_rule_kill_troop> _dict_ = new Dictionary<string,tournament_rule_kill_troop>();
		private static bool _isInited_ = false;
		
		/// <summary>
		/// CSV table is already loaded? Do noting if it is.
		/// </summary>
		public static void Initialize(List<string[]> data)
		{
			if( _isInited_ )
			{
				return;
			}
		
			// A repeated rule_id throws from Dictionary.Add. Rows before it stay stored and
			// _isInited_ stays false, so GetInstance keeps returning null.
			foreach (var objArr in data )
			{
				var newObj = CreateInstance(objArr);
				var keyInDict = newObj.GetKeyInDict();
				_dict_.Add(keyInDict,newObj);
			}
									
			_isInited_ = true;
		} 
		
        /// <summary>
        /// create an instance and fillin the fields.
        /// </summary>
        private static tournament_rule_kill_troop CreateInstance(string[] objArr)
		{
	        var newObj = new tournament_rule_kill_troop();
            newObj.rule_id = string.Intern(CSVParser.GetAsString(objArr[0]));
            // Cells 1 to 7 are domestic and 8 to 14 foreign. kill_troop_n_domestic is at cell n
            // and kill_troop_n_foreign at cell n + 7, so kill_troop_3_foreign is at cell 10. A row
            // needs fifteen cells, or this throws IndexOutOfRangeException.
            newObj.kill_troop_1_domestic = CSVParser.GetAsInt(objArr[1]);
            newObj.kill_troop_2_domestic = CSVParser.GetAsInt(objArr[2]);
            newObj.kill_troop_3_domestic = CSVParser.GetAsInt(objArr[3]);
            newObj.kill_troop_4_domestic = CSVParser.GetAsInt(objArr[4]);
            newObj.kill_troop_5_domestic = CSVParser.GetAsInt(objArr[5]);
            newObj.kill_troop_6_domestic = CSVParser.GetAsInt(objArr[6]);
            newObj.kill_troop_7_domestic = CSVParser.GetAsInt(objArr[7]);
            newObj.kill_troop_1_foreign = CSVParser.GetAsInt(objArr[8]);
            newObj.kill_troop_2_foreign = CSVParser.GetAsInt(objArr[9]);
            newObj.kill_troop_3_foreign = CSVParser.GetAsInt(objArr[10]);
            newObj.kill_troop_4_foreign = CSVParser.GetAsInt(objArr[11]);
            newObj.kill_troop_5_foreign = CSVParser.GetAsInt(objArr[12]);
            newObj.kill_troop_6_foreign = CSVParser.GetAsInt(objArr[13]);
            newObj.kill_troop_7_foreign = CSVParser.GetAsInt(objArr[14]);

			return newObj;
		}
		
		/// <summary>
		/// Obtain the primary key(in string type) of the item.
		/// </summary>
		private string GetKeyInDict() {
            return rule_id.ToString();
		}

		/// <summary>
		/// Fetch all instances of this table. Pass in a lambda function for conditional filtering.
		/// E.g. Find(x=>x.keyField.Contains("something");
		/// </summary>
		public delegate bool tournament_rule_kill_troopFilter(tournament_rule_kill_troop obj);
		public static List<tournament_rule_kill_troop> Find( tournament_rule_kill_troopFilter filter)
		{
			List<tournament_rule_kill_troop> res = new List<tournament_rule_kill_troop>();
			
			// The results are the stored objects in dictionary order, and they include rows added
			// at runtime.
			foreach (var kvp in _dict_) {
				if( filter(kvp.Value) )
				{
					res.Add(kvp.Value);
				}
			}
			
			return res;
		}
		
		/// <summary>
		/// Check the existance of an instance by the key. For this table the key is rule_id.
		/// </summary>
		public static bool HasInstance(string rule_id)
		{
			// A null rule_id throws NullReferenceException.
			string key = rule_id.ToString();
			return _dict_.ContainsKey( key );
		}

		/// <summary>
		/// Runtime Add a new instance into the data.
		/// <param name ="obj">The new instance to add.</param>
		/// </summary>
		public static void AddInstance( tournament_rule_kill_troop obj)
		{
			string key = obj.GetKeyInDict(); 
			// On a duplicate key the stored row wins and the new object is dropped after the
			// warning.
			if( _dict_.ContainsKey(key) )
			{
				Debug.LogWarning("在名为tournament_rule_kill_troop的GDS文件中已经存在: " + key );
				return;
			}
			
			_dict_.Add(key, obj);
		}

		/// <summary>
		/// Fetch an instance by the key. For this table the key is rule_id. Make sure you have called Initialize
		/// before this.
		/// </summary>
		public static tournament_rule_kill_troop GetInstance(string rule_id)
		{
			// This returns null before loading but throws for an unknown key afterwards, so check
			// HasInstance when a key may be absent.
			if( _isInited_ == false )
			{
				return null;
			}

			string key = rule_id.ToString();
			tournament_rule_kill_troop res = null;
			if( !_dict_.TryGetValue(key, out res ) )
			{
				throw new System.Exception("在名为tournament_rule_kill_troop的GDS文件中没有发现key : " + key );
			}

			return res;
		}

		/// <summary>
		/// Return the item number in the table.
		/// </summary>
		public static int GetCount()
		{
			// This includes runtime additions.
			return _dict_.Count;
		}

	}
}
