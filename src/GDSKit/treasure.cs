using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
	/// <summary>
	/// Generated class for treasure
	/// </summary>
	public sealed class treasure
	{
	
	
	
		/// <summary>
		/// treasure_id is the key, stored as its decimal string, so id 305 is found under "305".
		/// </summary>
		public int treasure_id;
		public string treasure_art;
		public int map_region;
		public int camp_region;
		public int be_attacked_times;
		public int disappear_time;
		public int digging_time;
		public int droplist_round;
		/// <summary>
		/// Each instance gets its own list at construction, and CreateInstance only appends to it.
		/// </summary>
		public List<int> droplist_id = new List<int>();
		public int robbed_round;
		public List<string> droplist_display = new List<string>();
		public int chat_showoff;
	
		private static Dictionary<string,treasure> _dict_ = new Dictionary<string,treasure>();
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
		
			// A repeated treasure_id throws from Dictionary.Add. Earlier rows stay stored and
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
        private static treasure CreateInstance(string[] objArr)
		{
	        var newObj = new treasure();
            // There are twelve cells per row, 0 to 11. Cells 8 and 10 hold lists and the others
            // hold single values. A shorter row throws IndexOutOfRangeException.
            newObj.treasure_id = CSVParser.GetAsInt(objArr[0]);
            newObj.treasure_art = string.Intern(CSVParser.GetAsString(objArr[1]));
            newObj.map_region = CSVParser.GetAsInt(objArr[2]);
            newObj.camp_region = CSVParser.GetAsInt(objArr[3]);
            newObj.be_attacked_times = CSVParser.GetAsInt(objArr[4]);
            newObj.disappear_time = CSVParser.GetAsInt(objArr[5]);
            newObj.digging_time = CSVParser.GetAsInt(objArr[6]);
            newObj.droplist_round = CSVParser.GetAsInt(objArr[7]);
            {
                // Ids are appended in cell order, so list position follows the order written in
                // the table.
                string[] s_a_1 = CSVParser.GetAsMetaArray(objArr[8]);
                foreach( var a in s_a_1 )
                {
                    newObj.droplist_id.Add(CSVParser.GetAsInt(a));
                }
            }
            newObj.robbed_round = CSVParser.GetAsInt(objArr[9]);
            {
                // droplist_display comes from its own cell. Nothing ties its length or order to
                // droplist_id.
                string[] s_a_1 = CSVParser.GetAsMetaArray(objArr[10]);
                foreach( var a in s_a_1 )
                {
                    // Interning lets repeated display strings share one instance across rows.
                    newObj.droplist_display.Add(string.Intern(CSVParser.GetAsString(a)));
                }
            }
            newObj.chat_showoff = CSVParser.GetAsInt(objArr[11]);

			return newObj;
		}
		
		/// <summary>
		/// Obtain the primary key(in string type) of the item.
		/// </summary>
		private string GetKeyInDict() {
            return treasure_id.ToString();
		}

		/// <summary>
		/// Fetch all instances of this table. Pass in a lambda function for conditional filtering.
		/// E.g. Find(x=>x.keyField.Contains("something");
		/// </summary>
		public delegate bool treasureFilter(treasure obj);
		public static List<treasure> Find( treasureFilter filter)
		{
			List<treasure> res = new List<treasure>();
			
			foreach (var kvp in _dict_) {
				if( filter(kvp.Value) )
				{
					res.Add(kvp.Value);
				}
			}
			
			return res;
		}
		
		/// <summary>
		/// Check the existance of an instance by the key. For this table the key is treasure_id.
		/// </summary>
		public static bool HasInstance(int treasure_id)
		{
			string key = treasure_id.ToString();
			return _dict_.ContainsKey( key );
		}

		/// <summary>
		/// Runtime Add a new instance into the data.
		/// <param name ="obj">The new instance to add.</param>
		/// </summary>
		public static void AddInstance( treasure obj)
		{
			string key = obj.GetKeyInDict(); 
			if( _dict_.ContainsKey(key) )
			{
				// The first row stored under a treasure_id wins. A duplicate is only logged.
				Debug.LogWarning("在名为treasure的GDS文件中已经存在: " + key );
				return;
			}
			
			_dict_.Add(key, obj);
		}

		/// <summary>
		/// Fetch an instance by the key. For this table the key is treasure_id. Make sure you have called Initialize
		/// before this.
		/// </summary>
		public static treasure GetInstance(int treasure_id)
		{
			// This returns null before loading and throws for an unknown id after it.
			if( _isInited_ == false )
			{
				return null;
			}

			string key = treasure_id.ToString();
			treasure res = null;
			if( !_dict_.TryGetValue(key, out res ) )
			{
				throw new System.Exception("在名为treasure的GDS文件中没有发现key : " + key );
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
