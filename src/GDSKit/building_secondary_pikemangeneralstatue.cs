/*
 * Holds rows of two integer columns, building one building_secondary_pikemangeneralstatue per row
 * into a shared static dictionary. The key is the first column as decimal text. Initialize loads
 * once, and GetInstance only answers after that load completes. AddInstance can add rows at any
 * time. Find, HasInstance and GetCount read the same dictionary without checking loading.
 */
using System.Collections.Generic;
using GDSKit;
using UnityEngine;
using System;

namespace GDSKit
{
    /// <summary>
    /// 铁壁斗将雕像：铁壁斗将雕像等级档案
    /// </summary>
    public sealed class building_secondary_pikemangeneralstatue  
    {
        #region Preperty  
        /// <summary>
        /// secondary_pikemangeneralstatue_lv
        /// </summary>
        public Int32 secondary_pikemangeneralstatue_lv;

        /// <summary>
        /// pikeman_general_leadership
        /// </summary>
        public Int32 pikeman_general_leadership;
 	
        #endregion

 		#region Static Method
 
 		/// <summary>
 		/// Level 10 is stored under "10"; loading and AddInstance both write here.
 		/// </summary>
 		static Dictionary<string, building_secondary_pikemangeneralstatue> _dict_ = new Dictionary<string, building_secondary_pikemangeneralstatue>();
 		/// <summary>
 		/// Set only after every row is stored, so a failed load leaves it false.
 		/// </summary>
 		static bool _isInited_ = false;
 
 		/// <summary>
 		/// 初始化
 		/// </summary>
		public static void Initialize(List<string[]> data)
		{
 			// A second call returns without touching the dictionary.
 			if(_isInited_) return;
 			foreach(string[] objArr in data)
 			{
                building_secondary_pikemangeneralstatue obj = building_secondary_pikemangeneralstatue.CreateInstance(objArr);
 				string key = obj.GetKeyInDict();
 				// A repeated level throws ArgumentException and ends loading with earlier rows
 				// kept.
 				_dict_.Add(key,obj);
 			}
 			_isInited_ = true;
		}
		
		static building_secondary_pikemangeneralstatue CreateInstance(string[] objArr)
		{
			// Cells 0 and 1 are read by position; a shorter row throws IndexOutOfRangeException.
			return new building_secondary_pikemangeneralstatue
			{
				secondary_pikemangeneralstatue_lv = CSVParser.GetAsInt(objArr[0]),
				pikeman_general_leadership = CSVParser.GetAsInt(objArr[1]),
			};
		}
		
		string GetKeyInDict()
		{
			return secondary_pikemangeneralstatue_lv.ToString();
		}
		
		
		/// <summary>
		/// 删选
		/// </summary>
        public delegate bool building_secondary_pikemangeneralstatueFilter(building_secondary_pikemangeneralstatue obj); 
 
 		/// <summary>
 		/// 查找所有符合条件的对象
 		/// </summary>
        public static List<building_secondary_pikemangeneralstatue> Find(building_secondary_pikemangeneralstatueFilter filter)
        {
            List<building_secondary_pikemangeneralstatue> ret = new List<building_secondary_pikemangeneralstatue>();
            // Returns an empty list before any rows exist. Otherwise it holds every row the filter
            // accepts.
            foreach (KeyValuePair<string, building_secondary_pikemangeneralstatue> item in _dict_)
            {
                if (filter(item.Value)) ret.Add(item.Value);
            }
            return ret;
        }
 
 		/// <summary> 
 		/// 是否存在指定的对象
 		/// </summary>
 		public static bool HasInstance(int secondary_pikemangeneralstatue_lv)
		{
            string key = secondary_pikemangeneralstatue_lv.ToString();
            return _dict_.ContainsKey(key);
		}
 
 		/// <summary>
 		/// 增加对象
 		/// </summary>
 		public static void AddInstance(building_secondary_pikemangeneralstatue obj)
		{
        	string key = obj.GetKeyInDict();
            // A duplicate logs a warning and keeps the existing row.
            if (_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为building_secondary_pikemangeneralstatue的GDS文件中已经存在: " + key);
                return;
            }
            _dict_.Add(key, obj);
		}

		/// <summary>
		/// 获取指定实例
		/// </summary>
 		public static building_secondary_pikemangeneralstatue GetInstance(int secondary_pikemangeneralstatue_lv)
		{
			if(!_isInited_)
                return null;

			string key = secondary_pikemangeneralstatue_lv.ToString();
            building_secondary_pikemangeneralstatue obj = null;
            if (!_dict_.TryGetValue(key, out obj))
            {
                // After loading, an absent level throws rather than returning null. HasInstance
                // can be checked first.
                throw new Exception("在名为building_secondary_pikemangeneralstatue的GDS文件中没有发现key : " + key);
            }
            return obj;
		}

 		/// <summary>
 		/// 获取行数
 		/// </summary>
 		public static int GetCount()
		{
			// Counts loaded and added rows together.
			return _dict_.Count;
		}

 		#endregion
    }
}
