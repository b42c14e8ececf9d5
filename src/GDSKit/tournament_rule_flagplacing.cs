using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
	/// <summary>
	/// Generated class for tournament_rule_flagplacing
	/// </summary>
	public sealed class tournament_rule_flagplacing
	{
	
	
	
		/// <summary>
		/// rule_id is the key. Lookups are case-sensitive and must match the cell text exactly.
		/// </summary>
		public string rule_id;
		public int domestic_score_factor;
		public int foreign_score_factor;
	
		private static Dictionary<string,tournament_rule_flagplacing> _dict_ = new Dictionary<string,tournament_rule_flagplacing>();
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
		
			// A duplicate rule_id throws partway through the load, leaving _isInited_ false.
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
        private static tournament_rule_flagplacing CreateInstance(string[] objArr)
		{
	        var newObj = new tournament_rule_flagplacing();
            // Cell 0 is the key, 1 the domestic factor, 2 the foreign factor. Swapped columns in
            // the table swap the two factors without any error.
            newObj.rule_id = string.Intern(CSVParser.GetAsString(objArr[0]));
            newObj.domestic_score_factor = CSVParser.GetAsInt(objArr[1]);
            newObj.foreign_score_factor = CSVParser.GetAsInt(objArr[2]);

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
		public delegate bool tournament_rule_flagplacingFilter(tournament_rule_flagplacing obj);
		public static List<tournament_rule_flagplacing> Find( tournament_rule_flagplacingFilter filter)
		{
			List<tournament_rule_flagplacing> res = new List<tournament_rule_flagplacing>();
			
			// This visits runtime additions too and returns the stored objects, so changing a
			// result changes what GetInstance returns.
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
		public static void AddInstance( tournament_rule_flagplacing obj)
		{
			string key = obj.GetKeyInDict(); 
			if( _dict_.ContainsKey(key) )
			{
				// A duplicate key keeps the existing row. The new object is dropped after the
				// warning.
				Debug.LogWarning("在名为tournament_rule_flagplacing的GDS文件中已经存在: " + key );
				return;
			}
			
			_dict_.Add(key, obj);
		}

		/// <summary>
		/// Fetch an instance by the key. For this table the key is rule_id. Make sure you have called Initialize
		/// before this.
		/// </summary>
		public static tournament_rule_flagplacing GetInstance(string rule_id)
		{
			// Null means the table is not loaded yet. A missing key after loading throws.
			if( _isInited_ == false )
			{
				return null;
			}

			string key = rule_id.ToString();
			tournament_rule_flagplacing res = null;
			if( !_dict_.TryGetValue(key, out res ) )
			{
				throw new System.Exception("在名为tournament_rule_flagplacing的GDS文件中没有发现key : " + key );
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
