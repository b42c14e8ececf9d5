/*
 * Holds rows of two integer columns, building one building_secondary_infantrygeneralstatue per row
 * into a shared static dictionary. The key is the first column as decimal text. Initialize loads
 * once. Before loading completes, GetInstance returns null; afterwards it throws for a level not
 * present. AddInstance, Find, HasInstance and GetCount share the dictionary and do not check
 * loading state.
 */
using System.Collections.Generic;
using GDSKit;
using UnityEngine;
using System;

namespace GDSKit
{
    /// <summary>
    /// 金甲盾卫雕像：金甲盾卫雕像等级档案
    /// </summary>
    public sealed class building_secondary_infantrygeneralstatue  
    {
        #region Preperty  
        /// <summary>
        /// secondary_infantrygeneralstatue_lv
        /// </summary>
        public Int32 secondary_infantrygeneralstatue_lv;

        /// <summary>
        /// infantry_general_leadership
        /// </summary>
        public Int32 infantry_general_leadership;
 	
        #endregion

 		#region Static Method
 
 		/// <summary>
 		/// Level 6 is kept under "6".
 		/// </summary>
 		static Dictionary<string, building_secondary_infantrygeneralstatue> _dict_ = new Dictionary<string, building_secondary_infantrygeneralstatue>();
 		/// <summary>
 		/// Becomes true only after the whole row list has been stored.
 		/// </summary>
 		static bool _isInited_ = false;
 
 		/// <summary>
 		/// 初始化
 		/// </summary>
		public static void Initialize(List<string[]> data)
		{
 			// A repeat call leaves the dictionary as it is.
 			if(_isInited_) return;
 			foreach(string[] objArr in data)
 			{
                building_secondary_infantrygeneralstatue obj = building_secondary_infantrygeneralstatue.CreateInstance(objArr);
 				string key = obj.GetKeyInDict();
 				// Throws ArgumentException on a repeated level, stopping the load with _isInited_
 				// false and the earlier rows kept.
 				_dict_.Add(key,obj);
 			}
 			_isInited_ = true;
		}
		
		static building_secondary_infantrygeneralstatue CreateInstance(string[] objArr)
		{
			// Cells 0 and 1 are read by position; a one-cell row throws IndexOutOfRangeException.
			return new building_secondary_infantrygeneralstatue
			{
				secondary_infantrygeneralstatue_lv = CSVParser.GetAsInt(objArr[0]),
				infantry_general_leadership = CSVParser.GetAsInt(objArr[1]),
			};
		}
		
		string GetKeyInDict()
		{
			return secondary_infantrygeneralstatue_lv.ToString();
		}
		
		
		/// <summary>
		/// 删选
		/// </summary>
        public delegate bool building_secondary_infantrygeneralstatueFilter(building_secondary_infantrygeneralstatue obj); 
 
 		/// <summary>
 		/// 查找所有符合条件的对象
 		/// </summary>
        public static List<building_secondary_infantrygeneralstatue> Find(building_secondary_infantrygeneralstatueFilter filter)
        {
            List<building_secondary_infantrygeneralstatue> ret = new List<building_secondary_infantrygeneralstatue>();
            // A new list is returned each call. A null filter throws NullReferenceException once a
            // row exists.
            foreach (KeyValuePair<string, building_secondary_infantrygeneralstatue> item in _dict_)
            {
                if (filter(item.Value)) ret.Add(item.Value);
            }
            return ret;
        }
 
 		/// <summary> 
 		/// 是否存在指定的对象
 		/// </summary>
 		public static bool HasInstance(int secondary_infantrygeneralstatue_lv)
		{
            string key = secondary_infantrygeneralstatue_lv.ToString();
            return _dict_.ContainsKey(key);
		}
 
 		/// <summary>
 		/// 增加对象
 		/// </summary>
 		public static void AddInstance(building_secondary_infantrygeneralstatue obj)
		{
        	// The object's own level supplies the key; a duplicate is logged and skipped.
        	string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为building_secondary_infantrygeneralstatue的GDS文件中已经存在: " + key);
                return;
            }
            _dict_.Add(key, obj);
		}

		/// <summary>
		/// 获取指定实例
		/// </summary>
 		public static building_secondary_infantrygeneralstatue GetInstance(int secondary_infantrygeneralstatue_lv)
		{
			// Returns null before loading even for levels already added.
			if(!_isInited_)
                return null;

			string key = secondary_infantrygeneralstatue_lv.ToString();
            building_secondary_infantrygeneralstatue obj = null;
            // After loading, an absent level throws instead of returning null.
            if (!_dict_.TryGetValue(key, out obj))
            {
                throw new Exception("在名为building_secondary_infantrygeneralstatue的GDS文件中没有发现key : " + key);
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
