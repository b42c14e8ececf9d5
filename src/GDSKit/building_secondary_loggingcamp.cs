/*
 * Holds rows of three integer columns, building one building_secondary_loggingcamp per row into a
 * shared static dictionary. The key is the first column as decimal text. Initialize must complete
 * once before GetInstance returns anything. AddInstance can add rows at any moment. Find,
 * HasInstance and GetCount see the dictionary as it stands.
 */
using System.Collections.Generic;
using GDSKit;
using UnityEngine;
using System;

namespace GDSKit
{
    /// <summary>
    /// 伐木场：伐木场等级档案
    /// </summary>
    public sealed class building_secondary_loggingcamp  
    {
        #region Preperty  
        /// <summary>
        /// secondary_loggingcamp_lv
        /// </summary>
        public Int32 secondary_loggingcamp_lv;

        /// <summary>
        /// wood_rate
        /// </summary>
        public Int32 wood_rate;

        /// <summary>
        /// wood_collectlimit
        /// </summary>
        public Int32 wood_collectlimit;
 	
        #endregion

 		#region Static Method
 
 		/// <summary>
 		/// Level 8 is stored under "8". Loaded and added rows share this map.
 		/// </summary>
 		static Dictionary<string, building_secondary_loggingcamp> _dict_ = new Dictionary<string, building_secondary_loggingcamp>();
 		static bool _isInited_ = false;
 
 		/// <summary>
 		/// 初始化
 		/// </summary>
		public static void Initialize(List<string[]> data)
		{
 			// Only the first call loads; further calls return without effect.
 			if(_isInited_) return;
 			foreach(string[] objArr in data)
 			{
                building_secondary_loggingcamp obj = building_secondary_loggingcamp.CreateInstance(objArr);
 				string key = obj.GetKeyInDict();
 				// A duplicate level throws ArgumentException and leaves _isInited_ false with the
 				// earlier rows kept.
 				_dict_.Add(key,obj);
 			}
 			_isInited_ = true;
		}
		
		static building_secondary_loggingcamp CreateInstance(string[] objArr)
		{
			// Cells 0 to 2 fill the fields in order; fewer cells throw IndexOutOfRangeException.
			return new building_secondary_loggingcamp
			{
				secondary_loggingcamp_lv = CSVParser.GetAsInt(objArr[0]),
				wood_rate = CSVParser.GetAsInt(objArr[1]),
				wood_collectlimit = CSVParser.GetAsInt(objArr[2]),
			};
		}
		
		/// <summary>
		/// An integer level becomes its decimal text, matching what HasInstance and GetInstance
		/// build.
		/// </summary>
		string GetKeyInDict()
		{
			return secondary_loggingcamp_lv.ToString();
		}
		
		
		/// <summary>
		/// 删选
		/// </summary>
        public delegate bool building_secondary_loggingcampFilter(building_secondary_loggingcamp obj); 
 
 		/// <summary>
 		/// 查找所有符合条件的对象
 		/// </summary>
        public static List<building_secondary_loggingcamp> Find(building_secondary_loggingcampFilter filter)
        {
            List<building_secondary_loggingcamp> ret = new List<building_secondary_loggingcamp>();
            // Runs the filter over every stored row and collects matches into a new list.
            foreach (KeyValuePair<string, building_secondary_loggingcamp> item in _dict_)
            {
                if (filter(item.Value)) ret.Add(item.Value);
            }
            return ret;
        }
 
 		/// <summary> 
 		/// 是否存在指定的对象
 		/// </summary>
 		public static bool HasInstance(int secondary_loggingcamp_lv)
		{
            string key = secondary_loggingcamp_lv.ToString();
            return _dict_.ContainsKey(key);
		}
 
 		/// <summary>
 		/// 增加对象
 		/// </summary>
 		public static void AddInstance(building_secondary_loggingcamp obj)
		{
        	// Duplicates log a warning and keep the first row stored.
        	string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为building_secondary_loggingcamp的GDS文件中已经存在: " + key);
                return;
            }
            _dict_.Add(key, obj);
		}

		/// <summary>
		/// 获取指定实例
		/// </summary>
 		public static building_secondary_loggingcamp GetInstance(int secondary_loggingcamp_lv)
		{
			// Returns null until loading has finished.
			if(!_isInited_)
                return null;

			string key = secondary_loggingcamp_lv.ToString();
            building_secondary_loggingcamp obj = null;
            if (!_dict_.TryGetValue(key, out obj))
            {
                throw new Exception("在名为building_secondary_loggingcamp的GDS文件中没有发现key : " + key);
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
