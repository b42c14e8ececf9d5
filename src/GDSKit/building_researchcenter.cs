/*
 * Holds rows of two integer columns, building one building_researchcenter per row into a shared
 * static dictionary. The key is the first column as decimal text. Initialize must complete once
 * before GetInstance returns rows. AddInstance can insert extra rows before or after loading.
 * Find, HasInstance and GetCount read the dictionary in whatever state it is.
 */
using System.Collections.Generic;
using GDSKit;
using UnityEngine;
using System;

namespace GDSKit
{
    /// <summary>
    /// 研究中心：研究中心枚举表
    /// </summary>
    public sealed class building_researchcenter  
    {
        #region Preperty  
        /// <summary>
        /// researchcenter_lv
        /// </summary>
        public Int32 researchcenter_lv;

        /// <summary>
        /// research_speed
        /// </summary>
        public Int32 research_speed;
 	
        #endregion

 		#region Static Method
 
 		/// <summary>
 		/// Level 7 is stored under "7". Loaded rows and AddInstance rows live here together.
 		/// </summary>
 		static Dictionary<string, building_researchcenter> _dict_ = new Dictionary<string, building_researchcenter>();
 		static bool _isInited_ = false;
 
 		/// <summary>
 		/// 初始化
 		/// </summary>
		public static void Initialize(List<string[]> data)
		{
 			// Guards against a second load; later calls change nothing.
 			if(_isInited_) return;
 			foreach(string[] objArr in data)
 			{
                building_researchcenter obj = building_researchcenter.CreateInstance(objArr);
 				string key = obj.GetKeyInDict();
 				// A repeated level throws ArgumentException, leaving earlier rows stored and
 				// _isInited_ false.
 				_dict_.Add(key,obj);
 			}
 			_isInited_ = true;
		}
		
		static building_researchcenter CreateInstance(string[] objArr)
		{
			// Reads cells 0 and 1 only; a shorter row throws IndexOutOfRangeException.
			return new building_researchcenter
			{
				researchcenter_lv = CSVParser.GetAsInt(objArr[0]),
				research_speed = CSVParser.GetAsInt(objArr[1]),
			};
		}
		
		string GetKeyInDict()
		{
			return researchcenter_lv.ToString();
		}
		
		
		/// <summary>
		/// 删选
		/// </summary>
        public delegate bool building_researchcenterFilter(building_researchcenter obj); 
 
 		/// <summary>
 		/// 查找所有符合条件的对象
 		/// </summary>
        public static List<building_researchcenter> Find(building_researchcenterFilter filter)
        {
            List<building_researchcenter> ret = new List<building_researchcenter>();
            // Builds a new list on each call and runs the filter on every stored row. The result
            // follows the dictionary's enumeration order, which is not guaranteed to follow level.
            foreach (KeyValuePair<string, building_researchcenter> item in _dict_)
            {
                if (filter(item.Value)) ret.Add(item.Value);
            }
            return ret;
        }
 
 		/// <summary> 
 		/// 是否存在指定的对象
 		/// </summary>
 		public static bool HasInstance(int researchcenter_lv)
		{
            // Does not check _isInited_, so it also sees rows added by AddInstance before loading.
            string key = researchcenter_lv.ToString();
            return _dict_.ContainsKey(key);
		}
 
 		/// <summary>
 		/// 增加对象
 		/// </summary>
 		public static void AddInstance(building_researchcenter obj)
		{
        	string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为building_researchcenter的GDS文件中已经存在: " + key);
                return;
            }
            _dict_.Add(key, obj);
		}

		/// <summary>
		/// 获取指定实例
		/// </summary>
 		public static building_researchcenter GetInstance(int researchcenter_lv)
		{
			if(!_isInited_)
                return null;

			string key = researchcenter_lv.ToString();
            building_researchcenter obj = null;
            if (!_dict_.TryGetValue(key, out obj))
            {
                throw new Exception("在名为building_researchcenter的GDS文件中没有发现key : " + key);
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
