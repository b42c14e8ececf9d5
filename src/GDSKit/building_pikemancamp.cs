/*
 * Holds rows of three integer columns, turning each row into one building_pikemancamp and storing
 * it in a shared static dictionary. The key is the first column written as decimal text.
 * Initialize loads the parsed rows once, and GetInstance returns null until that load finishes.
 * AddInstance can insert rows at any time. Find, HasInstance and GetCount read the same dictionary
 * whether or not loading has happened.
 */
using System.Collections.Generic;
using GDSKit;
using UnityEngine;
using System;

namespace GDSKit
{
    /// <summary>
    /// 长矛兵营：长矛兵档案
    /// </summary>
    public sealed class building_pikemancamp  
    {
        #region Preperty  
        /// <summary>
        /// pikemancamp_lv
        /// </summary>
        public Int32 pikemancamp_lv;

        /// <summary>
        /// troop_capacity
        /// </summary>
        public Int32 troop_capacity;

        /// <summary>
        /// train_capacity
        /// </summary>
        public Int32 train_capacity;
 	
        #endregion

 		#region Static Method
 
 		/// <summary>
 		/// Keys are level numbers as text, so level 3 is stored and looked up under "3". Both
 		/// Initialize and AddInstance write here.
 		/// </summary>
 		static Dictionary<string, building_pikemancamp> _dict_ = new Dictionary<string, building_pikemancamp>();
 		/// <summary>
 		/// Set only after every row has been stored, so a load that throws part way leaves it
 		/// false.
 		/// </summary>
 		static bool _isInited_ = false;
 
 		/// <summary>
 		/// 初始化
 		/// </summary>
		public static void Initialize(List<string[]> data)
		{
 			// A second call returns at once, so this method cannot reload or replace rows.
 			if(_isInited_) return;
 			foreach(string[] objArr in data)
 			{
                building_pikemancamp obj = building_pikemancamp.CreateInstance(objArr);
 				string key = obj.GetKeyInDict();
 				// Dictionary.Add throws ArgumentException on a repeated level. That stops the load
 				// with the earlier rows kept and _isInited_ still false.
 				_dict_.Add(key,obj);
 			}
 			_isInited_ = true;
		}
		
		static building_pikemancamp CreateInstance(string[] objArr)
		{
			// Cells are read by position 0, 1 and 2. A row with fewer than three cells throws
			// IndexOutOfRangeException.
			return new building_pikemancamp
			{
				pikemancamp_lv = CSVParser.GetAsInt(objArr[0]),
				troop_capacity = CSVParser.GetAsInt(objArr[1]),
				train_capacity = CSVParser.GetAsInt(objArr[2]),
			};
		}
		
		string GetKeyInDict()
		{
			return pikemancamp_lv.ToString();
		}
		
		
		/// <summary>
		/// 删选
		/// </summary>
        public delegate bool building_pikemancampFilter(building_pikemancamp obj); 
 
 		/// <summary>
 		/// 查找所有符合条件的对象
 		/// </summary>
        public static List<building_pikemancamp> Find(building_pikemancampFilter filter)
        {
            List<building_pikemancamp> ret = new List<building_pikemancamp>();
            foreach (KeyValuePair<string, building_pikemancamp> item in _dict_)
            {
                if (filter(item.Value)) ret.Add(item.Value);
            }
            return ret;
        }
 
 		/// <summary> 
 		/// 是否存在指定的对象
 		/// </summary>
 		public static bool HasInstance(int pikemancamp_lv)
		{
            string key = pikemancamp_lv.ToString();
            return _dict_.ContainsKey(key);
		}
 
 		/// <summary>
 		/// 增加对象
 		/// </summary>
 		public static void AddInstance(building_pikemancamp obj)
		{
        	string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为building_pikemancamp的GDS文件中已经存在: " + key);
                return;
            }
            _dict_.Add(key, obj);
		}

		/// <summary>
		/// 获取指定实例
		/// </summary>
 		public static building_pikemancamp GetInstance(int pikemancamp_lv)
		{
			if(!_isInited_)
                return null;

			string key = pikemancamp_lv.ToString();
            building_pikemancamp obj = null;
            if (!_dict_.TryGetValue(key, out obj))
            {
                throw new Exception("在名为building_pikemancamp的GDS文件中没有发现key : " + key);
            }
            return obj;
		}

 		/// <summary>
 		/// 获取行数
 		/// </summary>
 		public static int GetCount()
		{
			return _dict_.Count;
		}

 		#endregion
    }
}
