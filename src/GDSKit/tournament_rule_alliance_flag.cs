using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
	/// <summary>
	/// Generated class for tournament_rule_alliance_flag
	/// </summary>
	public sealed class tournament_rule_alliance_flag
	{
	
	
	
		/// <summary>
		/// rule_id is the key and is matched case-sensitively and ordinally, so "A1" and "a1" are
		/// different rules.
		/// </summary>
		public string rule_id;
		public int domestic_attack_alliance_flag_score;
		public int foreign_attack_alliance_flag_score;
		public int domestic_alliance_flag_score;
		public int foreign_alliance_flag_score;
	
		private static Dictionary<string,tournament_rule_alliance_flag> _dict_ = new Dictionary<string,tournament_rule_alliance_flag>();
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
		
			// A repeated rule_id throws from Dictionary.Add. Earlier rows stay stored and
			// _isInited_ stays false.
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
        private static tournament_rule_alliance_flag CreateInstance(string[] objArr)
		{
	        var newObj = new tournament_rule_alliance_flag();
            // Cells are read by position: 0 is the key, then the attack flag scores and the flag
            // scores, domestic before foreign each time. A row shorter than five cells throws.
            newObj.rule_id = string.Intern(CSVParser.GetAsString(objArr[0]));
            newObj.domestic_attack_alliance_flag_score = CSVParser.GetAsInt(objArr[1]);
            newObj.foreign_attack_alliance_flag_score = CSVParser.GetAsInt(objArr[2]);
            newObj.domestic_alliance_flag_score = CSVParser.GetAsInt(objArr[3]);
            newObj.foreign_alliance_flag_score = CSVParser.GetAsInt(objArr[4]);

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
		public delegate bool tournament_rule_alliance_flagFilter(tournament_rule_alliance_flag obj);
		public static List<tournament_rule_alliance_flag> Find( tournament_rule_alliance_flagFilter filter)
		{
			List<tournament_rule_alliance_flag> res = new List<tournament_rule_alliance_flag>();
			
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
			// ToString on a string returns the same text. A null rule_id throws
			// NullReferenceException here rather than returning false.
			string key = rule_id.ToString();
			return _dict_.ContainsKey( key );
		}

		/// <summary>
		/// Runtime Add a new instance into the data.
		/// <param name ="obj">The new instance to add.</param>
		/// </summary>
		public static void AddInstance( tournament_rule_alliance_flag obj)
		{
			string key = obj.GetKeyInDict(); 
			// The first row stored under a key wins. A later duplicate is only logged.
			if( _dict_.ContainsKey(key) )
			{
				Debug.LogWarning("在名为tournament_rule_alliance_flag的GDS文件中已经存在: " + key );
				return;
			}
			
			_dict_.Add(key, obj);
		}

		/// <summary>
		/// Fetch an instance by the key. For this table the key is rule_id. Make sure you have called Initialize
		/// before this.
		/// </summary>
		public static tournament_rule_alliance_flag GetInstance(string rule_id)
		{
			// This returns null before loading but throws for an unknown key after it, so callers
			// that must not throw check HasInstance first.
			if( _isInited_ == false )
			{
				return null;
			}

			string key = rule_id.ToString();
			tournament_rule_alliance_flag res = null;
			if( !_dict_.TryGetValue(key, out res ) )
			{
				throw new System.Exception("在名为tournament_rule_alliance_flag的GDS文件中没有发现key : " + key );
			}

			return res;
		}

		/// <summary>
		/// Return the item number in the table.
		/// </summary>
		public static int GetCount()
		{
			return _dict_.Count;
		}

	}
}
