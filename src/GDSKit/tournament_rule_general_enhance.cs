using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
	/// <summary>
	/// Generated class for tournament_rule_general_enhance
	/// </summary>
	public sealed class tournament_rule_general_enhance
	{
	
	
	
		/// <summary>
		/// Each rule_id has one factor, parsed with GetAsFloat rather than as the integer scores
		/// the other rule tables use.
		/// </summary>
		public string rule_id;
		public float score_factor;
	
		private static Dictionary<string,tournament_rule_general_enhance> _dict_ = new Dictionary<string,tournament_rule_general_enhance>();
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
		
			// A duplicate rule_id throws from Dictionary.Add. Rows before it stay stored and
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
        private static tournament_rule_general_enhance CreateInstance(string[] objArr)
		{
	        var newObj = new tournament_rule_general_enhance();
            newObj.rule_id = string.Intern(CSVParser.GetAsString(objArr[0]));
            // A row needs at least two cells: the key, then the factor.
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
		public delegate bool tournament_rule_general_enhanceFilter(tournament_rule_general_enhance obj);
		public static List<tournament_rule_general_enhance> Find( tournament_rule_general_enhanceFilter filter)
		{
			List<tournament_rule_general_enhance> res = new List<tournament_rule_general_enhance>();
			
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
		public static void AddInstance( tournament_rule_general_enhance obj)
		{
			string key = obj.GetKeyInDict(); 
			// The stored row wins over a duplicate. Only a warning is logged.
			if( _dict_.ContainsKey(key) )
			{
				Debug.LogWarning("在名为tournament_rule_general_enhance的GDS文件中已经存在: " + key );
				return;
			}
			
			_dict_.Add(key, obj);
		}

		/// <summary>
		/// Fetch an instance by the key. For this table the key is rule_id. Make sure you have called Initialize
		/// before this.
		/// </summary>
		public static tournament_rule_general_enhance GetInstance(string rule_id)
		{
			// Null is returned only while the table is unloaded. Afterwards an unknown rule_id
			// throws.
			if( _isInited_ == false )
			{
				return null;
			}

			string key = rule_id.ToString();
			tournament_rule_general_enhance res = null;
			if( !_dict_.TryGetValue(key, out res ) )
			{
				throw new System.Exception("在名为tournament_rule_general_enhance的GDS文件中没有发现key : " + key );
			}

			return res;
		}

		/// <summary>
		/// Return the item number in the table.
		/// </summary>
		public static int GetCount()
		{
			// This includes runtime additions and can be called before Initialize.
			return _dict_.Count;
		}

	}
}
