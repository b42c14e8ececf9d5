using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
	/// <summary>
	/// Generated class for tournament_rule_gather
	/// </summary>
	public sealed class tournament_rule_gather
	{
	
	
	
		/// <summary>
		/// Rows are keyed by rule_id text. The three scores come from separate cells in wood, food,
		/// silver order.
		/// </summary>
		public string rule_id;
		public int score_wood;
		public int score_food;
		public int score_silver;
	
		private static Dictionary<string,tournament_rule_gather> _dict_ = new Dictionary<string,tournament_rule_gather>();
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
		
			// Loading happens once. After _isInited_ is set, later calls ignore their data, so
			// this method cannot reload the table.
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
        private static tournament_rule_gather CreateInstance(string[] objArr)
		{
	        var newObj = new tournament_rule_gather();
            // Cell 1 is wood, 2 food, 3 silver. A row shorter than four cells throws
            // IndexOutOfRangeException.
            newObj.rule_id = string.Intern(CSVParser.GetAsString(objArr[0]));
            newObj.score_wood = CSVParser.GetAsInt(objArr[1]);
            newObj.score_food = CSVParser.GetAsInt(objArr[2]);
            newObj.score_silver = CSVParser.GetAsInt(objArr[3]);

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
		public delegate bool tournament_rule_gatherFilter(tournament_rule_gather obj);
		public static List<tournament_rule_gather> Find( tournament_rule_gatherFilter filter)
		{
			List<tournament_rule_gather> res = new List<tournament_rule_gather>();
			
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
			// A null rule_id throws here rather than returning false.
			string key = rule_id.ToString();
			return _dict_.ContainsKey( key );
		}

		/// <summary>
		/// Runtime Add a new instance into the data.
		/// <param name ="obj">The new instance to add.</param>
		/// </summary>
		public static void AddInstance( tournament_rule_gather obj)
		{
			string key = obj.GetKeyInDict(); 
			// A duplicate key keeps the first row. The new object is logged and dropped.
			if( _dict_.ContainsKey(key) )
			{
				Debug.LogWarning("在名为tournament_rule_gather的GDS文件中已经存在: " + key );
				return;
			}
			
			_dict_.Add(key, obj);
		}

		/// <summary>
		/// Fetch an instance by the key. For this table the key is rule_id. Make sure you have called Initialize
		/// before this.
		/// </summary>
		public static tournament_rule_gather GetInstance(string rule_id)
		{
			// This returns null before loading and throws for a missing key after it.
			if( _isInited_ == false )
			{
				return null;
			}

			string key = rule_id.ToString();
			tournament_rule_gather res = null;
			if( !_dict_.TryGetValue(key, out res ) )
			{
				throw new System.Exception("在名为tournament_rule_gather的GDS文件中没有发现key : " + key );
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
