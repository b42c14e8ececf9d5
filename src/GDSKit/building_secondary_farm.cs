/*
 * Holds rows of three integer columns, building one building_secondary_farm per row into a shared
 * static dictionary. The key is the first column as decimal text. Initialize loads the rows once.
 * GetInstance gives null until that load completes and throws for absent levels afterwards.
 * AddInstance, Find, HasInstance and GetCount use the same dictionary at any time.
 */
using System.Collections.Generic;
using GDSKit;
using UnityEngine;
using System;

namespace GDSKit
{
    /// <summary>
    /// 农田：农田等级档案
    /// </summary>
    public sealed class building_secondary_farm  
    {
        #region Preperty  
        /// <summary>
        /// secondary_farm_lv
        /// </summary>
        public Int32 secondary_farm_lv;

        /// <summary>
        /// food_rate
        /// </summary>
        public Int32 food_rate;

        /// <summary>
        /// food_collectlimit
        /// </summary>
        public Int32 food_collectlimit;
 	
        #endregion

 		#region Static Method
 
 		/// <summary>
 		/// Level 2 is stored under "2". The same map serves loaded and added rows.
 		/// </summary>
 		static Dictionary<string, building_secondary_farm> _dict_ = new Dictionary<string, building_secondary_farm>();
 		static bool _isInited_ = false;
 
 		/// <summary>
 		/// 初始化
 		/// </summary>
		public static void Initialize(List<string[]> data)
		{
 			// Ignores every call after a completed load.
 			if(_isInited_) return;
 			foreach(string[] objArr in data)
 			{
                building_secondary_farm obj = building_secondary_farm.CreateInstance(objArr);
 				string key = obj.GetKeyInDict();
 				// A level seen twice makes Add throw ArgumentException, keeping prior rows and
 				// leaving _isInited_ false.
 				_dict_.Add(key,obj);
 			}
 			_isInited_ = true;
		}
		
		static building_secondary_farm CreateInstance(string[] objArr)
		{
			// Cells 0 to 2 are read by position; a row shorter than three throws
			// IndexOutOfRangeException.
			return new building_secondary_farm
			{
				secondary_farm_lv = CSVParser.GetAsInt(objArr[0]),
				food_rate = CSVParser.GetAsInt(objArr[1]),
				food_collectlimit = CSVParser.GetAsInt(objArr[2]),
			};
		}
		
		string GetKeyInDict()
		{
			return secondary_farm_lv.ToString();
		}
		
		
		/// <summary>
		/// 删选
		/// </summary>
        public delegate bool building_secondary_farmFilter(building_secondary_farm obj); 
 
 		/// <summary>
 		/// 查找所有符合条件的对象
 		/// </summary>
        public static List<building_secondary_farm> Find(building_secondary_farmFilter filter)
        {
            List<building_secondary_farm> ret = new List<building_secondary_farm>();
            // Returns a fresh list holding each stored row the filter accepts. The list is empty
            // before any rows exist.
            foreach (KeyValuePair<string, building_secondary_farm> item in _dict_)
            {
                if (filter(item.Value)) ret.Add(item.Value);
            }
            return ret;
        }
 
 		/// <summary> 
 		/// 是否存在指定的对象
 		/// </summary>
 		public static bool HasInstance(int secondary_farm_lv)
		{
            string key = secondary_farm_lv.ToString();
            return _dict_.ContainsKey(key);
		}
 
 		/// <summary>
 		/// 增加对象
 		/// </summary>
 		public static void AddInstance(building_secondary_farm obj)
		{
        	string key = obj.GetKeyInDict();
            // Unlike Initialize, a duplicate here is only logged, and the existing row is kept.
            if (_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为building_secondary_farm的GDS文件中已经存在: " + key);
                return;
            }
            _dict_.Add(key, obj);
		}

		/// <summary>
		/// 获取指定实例
		/// </summary>
 		public static building_secondary_farm GetInstance(int secondary_farm_lv)
		{
			// Before loading completes, returns null without looking at the dictionary.
			if(!_isInited_)
                return null;

			string key = secondary_farm_lv.ToString();
            building_secondary_farm obj = null;
            if (!_dict_.TryGetValue(key, out obj))
            {
                throw new Exception("在名为building_secondary_farm的GDS文件中没有发现key : " + key);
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
