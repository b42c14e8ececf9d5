/*
 * Holds rows of three integer columns, building one building_secondary_home per row into a shared
 * static dictionary. The key is the first column as decimal text. Initialize fills the dictionary
 * once, and GetInstance answers only after that. AddInstance can add rows before or after loading.
 * Find, HasInstance and GetCount read whatever is present.
 */
using System.Collections.Generic;
using GDSKit;
using UnityEngine;
using System;

namespace GDSKit
{
    /// <summary>
    /// 房屋：房屋等级档案
    /// </summary>
    public sealed class building_secondary_home  
    {
        #region Preperty  
        /// <summary>
        /// secondary_home_lv
        /// </summary>
        public Int32 secondary_home_lv;

        /// <summary>
        /// silver_rate
        /// </summary>
        public Int32 silver_rate;

        /// <summary>
        /// silver_collectlimit
        /// </summary>
        public Int32 silver_collectlimit;
 	
        #endregion

 		#region Static Method
 
 		/// <summary>
 		/// Level 5 is kept under "5"; loading and AddInstance both write here.
 		/// </summary>
 		static Dictionary<string, building_secondary_home> _dict_ = new Dictionary<string, building_secondary_home>();
 		static bool _isInited_ = false;
 
 		/// <summary>
 		/// 初始化
 		/// </summary>
		public static void Initialize(List<string[]> data)
		{
 			// Later calls are ignored, so this method cannot reload the rows.
 			if(_isInited_) return;
 			foreach(string[] objArr in data)
 			{
                building_secondary_home obj = building_secondary_home.CreateInstance(objArr);
 				string key = obj.GetKeyInDict();
 				// A repeated level throws ArgumentException here. So does a level AddInstance
 				// inserted earlier.
 				_dict_.Add(key,obj);
 			}
 			_isInited_ = true;
		}
		
		static building_secondary_home CreateInstance(string[] objArr)
		{
			// Reads cells 0, 1 and 2 in order; a shorter row throws IndexOutOfRangeException.
			return new building_secondary_home
			{
				secondary_home_lv = CSVParser.GetAsInt(objArr[0]),
				silver_rate = CSVParser.GetAsInt(objArr[1]),
				silver_collectlimit = CSVParser.GetAsInt(objArr[2]),
			};
		}
		
		string GetKeyInDict()
		{
			return secondary_home_lv.ToString();
		}
		
		
		/// <summary>
		/// 删选
		/// </summary>
        public delegate bool building_secondary_homeFilter(building_secondary_home obj); 
 
 		/// <summary>
 		/// 查找所有符合条件的对象
 		/// </summary>
        public static List<building_secondary_home> Find(building_secondary_homeFilter filter)
        {
            List<building_secondary_home> ret = new List<building_secondary_home>();
            // Tests every stored row with the filter. The order is the dictionary's enumeration
            // order, not necessarily level order.
            foreach (KeyValuePair<string, building_secondary_home> item in _dict_)
            {
                if (filter(item.Value)) ret.Add(item.Value);
            }
            return ret;
        }
 
 		/// <summary> 
 		/// 是否存在指定的对象
 		/// </summary>
 		public static bool HasInstance(int secondary_home_lv)
		{
            string key = secondary_home_lv.ToString();
            return _dict_.ContainsKey(key);
		}
 
 		/// <summary>
 		/// 增加对象
 		/// </summary>
 		public static void AddInstance(building_secondary_home obj)
		{
        	string key = obj.GetKeyInDict();
            // A duplicate only logs a warning; the earlier row is not replaced.
            if (_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为building_secondary_home的GDS文件中已经存在: " + key);
                return;
            }
            _dict_.Add(key, obj);
		}

		/// <summary>
		/// 获取指定实例
		/// </summary>
 		public static building_secondary_home GetInstance(int secondary_home_lv)
		{
			// Returns null before loading, even for a level AddInstance already holds.
			if(!_isInited_)
                return null;

			string key = secondary_home_lv.ToString();
            building_secondary_home obj = null;
            if (!_dict_.TryGetValue(key, out obj))
            {
                throw new Exception("在名为building_secondary_home的GDS文件中没有发现key : " + key);
            }
            return obj;
		}

 		/// <summary>
 		/// 获取行数
 		/// </summary>
 		public static int GetCount()
		{
			// Includes rows from both Initialize and AddInstance.
			return _dict_.Count;
		}

 		#endregion
    }
}
