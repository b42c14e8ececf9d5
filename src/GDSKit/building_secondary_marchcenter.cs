/*
 * Holds rows of two integer columns, building one building_secondary_marchcenter per row into a
 * shared static dictionary. The key is the first column as decimal text. Initialize loads once,
 * and GetInstance returns null before it and throws for absent levels after it. AddInstance, Find,
 * HasInstance and GetCount use the dictionary without checking loading.
 */
using System.Collections.Generic;
using GDSKit;
using UnityEngine;
using System;

namespace GDSKit
{
    /// <summary>
    /// 行军营地：行军营地等级档案
    /// </summary>
    public sealed class building_secondary_marchcenter  
    {
        #region Preperty  
        /// <summary>
        /// secondary_marchcenter_lv
        /// </summary>
        public Int32 secondary_marchcenter_lv;

        /// <summary>
        /// other_region_march_speed
        /// </summary>
        public Int32 other_region_march_speed;
 	
        #endregion

 		#region Static Method
 
 		/// <summary>
 		/// Level 1 is kept under "1".
 		/// </summary>
 		static Dictionary<string, building_secondary_marchcenter> _dict_ = new Dictionary<string, building_secondary_marchcenter>();
 		static bool _isInited_ = false;
 
 		/// <summary>
 		/// 初始化
 		/// </summary>
		public static void Initialize(List<string[]> data)
		{
 			// Calls after a completed load are ignored.
 			if(_isInited_) return;
 			foreach(string[] objArr in data)
 			{
                building_secondary_marchcenter obj = building_secondary_marchcenter.CreateInstance(objArr);
 				string key = obj.GetKeyInDict();
 				// Dictionary.Add throws ArgumentException on a repeated level, including one
 				// AddInstance stored beforehand.
 				_dict_.Add(key,obj);
 			}
 			_isInited_ = true;
		}
		
		static building_secondary_marchcenter CreateInstance(string[] objArr)
		{
			// Reads cells 0 and 1; a row with one cell throws IndexOutOfRangeException.
			return new building_secondary_marchcenter
			{
				secondary_marchcenter_lv = CSVParser.GetAsInt(objArr[0]),
				other_region_march_speed = CSVParser.GetAsInt(objArr[1]),
			};
		}
		
		string GetKeyInDict()
		{
			return secondary_marchcenter_lv.ToString();
		}
		
		
		/// <summary>
		/// 删选
		/// </summary>
        public delegate bool building_secondary_marchcenterFilter(building_secondary_marchcenter obj); 
 
 		/// <summary>
 		/// 查找所有符合条件的对象
 		/// </summary>
        public static List<building_secondary_marchcenter> Find(building_secondary_marchcenterFilter filter)
        {
            List<building_secondary_marchcenter> ret = new List<building_secondary_marchcenter>();
            // Each stored row goes through the filter. Matches are returned in dictionary
            // enumeration order in a new list.
            foreach (KeyValuePair<string, building_secondary_marchcenter> item in _dict_)
            {
                if (filter(item.Value)) ret.Add(item.Value);
            }
            return ret;
        }
 
 		/// <summary> 
 		/// 是否存在指定的对象
 		/// </summary>
 		public static bool HasInstance(int secondary_marchcenter_lv)
		{
            string key = secondary_marchcenter_lv.ToString();
            return _dict_.ContainsKey(key);
		}
 
 		/// <summary>
 		/// 增加对象
 		/// </summary>
 		public static void AddInstance(building_secondary_marchcenter obj)
		{
        	string key = obj.GetKeyInDict();
            // A duplicate is logged and skipped; the stored row is unchanged.
            if (_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为building_secondary_marchcenter的GDS文件中已经存在: " + key);
                return;
            }
            _dict_.Add(key, obj);
		}

		/// <summary>
		/// 获取指定实例
		/// </summary>
 		public static building_secondary_marchcenter GetInstance(int secondary_marchcenter_lv)
		{
			// Before loading, returns null whether or not the level exists.
			if(!_isInited_)
                return null;

			string key = secondary_marchcenter_lv.ToString();
            building_secondary_marchcenter obj = null;
            if (!_dict_.TryGetValue(key, out obj))
            {
                // After loading, a missing level throws Exception naming the key.
                throw new Exception("在名为building_secondary_marchcenter的GDS文件中没有发现key : " + key);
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
