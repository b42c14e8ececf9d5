using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
	/// <summary>
	/// Generated class for tournament_rule_general_exp
	/// </summary>
	public sealed class tournament_rule_general_exp
	{
	
	
	
		/// <summary>
		/// Each rule_id has one float factor, read from cell 1 with GetAsFloat.
		/// </summary>
		public string rule_id;
		public float score_factor;
	
		private static Dictionary<string,tournament_rule_general_exp> _dict_ = new Dictionary<string,tournament_rule_general_exp>();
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
		
			// Rows are added in data order. A repeated rule_id throws and stops the load with
			// _isInited_ still false.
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
        private static tournament_rule_general_exp CreateInstance(string[] objArr)
		{
	        var newObj = new tournament_rule_general_exp();
            // Interning makes every row with the same rule_id text share one string instance.
            newObj.rule_id = string.Intern(CSVParser.GetAsString(objArr[0]));
            newObj.score_factor = CSVParser.GetAsFloat(objArr[1]);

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
		public delegate bool tournament_rule_general_expFilter(tournament_rule_general_exp obj);
		public static List<tournament_rule_general_exp> Find( tournament_rule_general_expFilter filter)
		{
			List<tournament_rule_general_exp> res = new List<tournament_rule_general_exp>();
			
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
			// A null rule_id throws NullReferenceException instead of returning false.
			string key = rule_id.ToString();
			return _dict_.ContainsKey( key );
		}

		/// <summary>
		/// Runtime Add a new instance into the data.
		/// <param name ="obj">The new instance to add.</param>
		/// </summary>
		public static void AddInstance( tournament_rule_general_exp obj)
		{
			string key = obj.GetKeyInDict(); 
			// On a duplicate key the existing row is kept and the new one is only logged.
			if( _dict_.ContainsKey(key) )
			{
				Debug.LogWarning("在名为tournament_rule_general_exp的GDS文件中已经存在: " + key );
				return;
			}
			
			_dict_.Add(key, obj);
		}

		/// <summary>
		/// Fetch an instance by the key. For this table the key is rule_id. Make sure you have called Initialize
		/// before this.
		/// </summary>
		public static tournament_rule_general_exp GetInstance(string rule_id)
		{
			// This returns null before Initialize and throws for a key that is absent afterwards.
			if( _isInited_ == false )
			{
				return null;
			}

			string key = rule_id.ToString();
			tournament_rule_general_exp res = null;
			if( !_dict_.TryGetValue(key, out res ) )
			{
				throw new System.Exception("在名为tournament_rule_general_exp的GDS文件中没有发现key : " + key );
			}

			return res;
		}

		/// <summary>
		/// Return the item number in the table.
		/// </summary>
		public static int GetCount()
		{
			// Rows added at runtime are counted too.
			return _dict_.Count;
		}

	}
}
