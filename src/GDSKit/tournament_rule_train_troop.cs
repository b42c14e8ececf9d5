using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
	/// <summary>
	/// Generated class for tournament_rule_train_troop
	/// </summary>
	public sealed class tournament_rule_train_troop
	{
	
	
	
		/// <summary>
		/// There are seven scores, one per troop number. train_troop_n comes from cell n of the
		/// row.
		/// </summary>
		public string rule_id;
		public int train_troop_1;
		public int train_troop_2;
		public int train_troop_3;
		public int train_troop_4;
		public int train_troop_5;
		public int train_troop_6;
		public int train_troop_7;
	
		private static Dictionary<string,tournament_rule_train_troop> _dict_ = new Dictionary<string,tournament_rule_train_troop>();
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
		
			// A duplicate rule_id throws from Dictionary.Add. Rows before it remain and _isInited_
			// stays false.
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
        private static tournament_rule_train_troop CreateInstance(string[] objArr)
		{
	        var newObj = new tournament_rule_train_troop();
            // A row needs eight cells: the key at 0 and the seven scores at 1 to 7. A shorter row
            // throws IndexOutOfRangeException.
            newObj.rule_id = string.Intern(CSVParser.GetAsString(objArr[0]));
            newObj.train_troop_1 = CSVParser.GetAsInt(objArr[1]);
            newObj.train_troop_2 = CSVParser.GetAsInt(objArr[2]);
            newObj.train_troop_3 = CSVParser.GetAsInt(objArr[3]);
            newObj.train_troop_4 = CSVParser.GetAsInt(objArr[4]);
            newObj.train_troop_5 = CSVParser.GetAsInt(objArr[5]);
            newObj.train_troop_6 = CSVParser.GetAsInt(objArr[6]);
            newObj.train_troop_7 = CSVParser.GetAsInt(objArr[7]);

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
		public delegate bool tournament_rule_train_troopFilter(tournament_rule_train_troop obj);
		public static List<tournament_rule_train_troop> Find( tournament_rule_train_troopFilter filter)
		{
			List<tournament_rule_train_troop> res = new List<tournament_rule_train_troop>();
			
			// The filter sees runtime additions too. Editing a returned row edits the stored one.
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
			// A null rule_id throws NullReferenceException here rather than returning false.
			string key = rule_id.ToString();
			return _dict_.ContainsKey( key );
		}

		/// <summary>
		/// Runtime Add a new instance into the data.
		/// <param name ="obj">The new instance to add.</param>
		/// </summary>
		public static void AddInstance( tournament_rule_train_troop obj)
		{
			string key = obj.GetKeyInDict(); 
			// A duplicate key is logged and ignored, keeping the first row.
			if( _dict_.ContainsKey(key) )
			{
				Debug.LogWarning("在名为tournament_rule_train_troop的GDS文件中已经存在: " + key );
				return;
			}
			
			_dict_.Add(key, obj);
		}

		/// <summary>
		/// Fetch an instance by the key. For this table the key is rule_id. Make sure you have called Initialize
		/// before this.
		/// </summary>
		public static tournament_rule_train_troop GetInstance(string rule_id)
		{
			// Null is returned only before Initialize. After it, an unknown rule_id throws.
			if( _isInited_ == false )
			{
				return null;
			}

			string key = rule_id.ToString();
			tournament_rule_train_troop res = null;
			if( !_dict_.TryGetValue(key, out res ) )
			{
				throw new System.Exception("在名为tournament_rule_train_troop的GDS文件中没有发现key : " + key );
			}

			return res;
		}

		/// <summary>
		/// Return the item number in the table.
		/// </summary>
		public static int GetCount()
		{
			// Rows added through AddInstance are counted as well.
			return _dict_.Count;
		}

	}
}
