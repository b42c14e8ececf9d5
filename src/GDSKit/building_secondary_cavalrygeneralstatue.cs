/*
 * Holds rows of two integer columns, building one building_secondary_cavalrygeneralstatue per row
 * into a shared static dictionary. The key is the first column as decimal text. Initialize must
 * run once before GetInstance returns rows. AddInstance may add rows at any point. Find,
 * HasInstance and GetCount read the dictionary regardless of loading.
 */
using System.Collections.Generic;
using GDSKit;
using UnityEngine;
using System;

namespace GDSKit
{
    /// <summary>
    /// 烈焰骑士雕像：烈焰骑士雕像等级档案
    /// </summary>
    public sealed class building_secondary_cavalrygeneralstatue  
    {
        #region Preperty  
        /// <summary>
        /// secondary_cavalrygeneralstatue_lv
        /// </summary>
        public Int32 secondary_cavalrygeneralstatue_lv;

        /// <summary>
        /// cavalry_general_leadership
        /// </summary>
        public Int32 cavalry_general_leadership;
 	
        #endregion

 		#region Static Method
 
 		/// <summary>
 		/// Level 9 is kept under "9".
 		/// </summary>
 		static Dictionary<string, building_secondary_cavalrygeneralstatue> _dict_ = new Dictionary<string, building_secondary_cavalrygeneralstatue>();
 		static bool _isInited_ = false;
 
 		/// <summary>
 		/// 初始化
 		/// </summary>
		public static void Initialize(List<string[]> data)
		{
 			// A repeated call returns immediately, so its rows are discarded.
 			if(_isInited_) return;
 			foreach(string[] objArr in data)
 			{
                building_secondary_cavalrygeneralstatue obj = building_secondary_cavalrygeneralstatue.CreateInstance(objArr);
 				string key = obj.GetKeyInDict();
 				// Dictionary.Add throws ArgumentException for a level already present, ending the
 				// load with _isInited_ false.
 				_dict_.Add(key,obj);
 			}
 			_isInited_ = true;
		}
		
		static building_secondary_cavalrygeneralstatue CreateInstance(string[] objArr)
		{
			// Cells 0 and 1 fill the two fields; a row with one cell throws
			// IndexOutOfRangeException.
			return new building_secondary_cavalrygeneralstatue
			{
				secondary_cavalrygeneralstatue_lv = CSVParser.GetAsInt(objArr[0]),
				cavalry_general_leadership = CSVParser.GetAsInt(objArr[1]),
			};
		}
		
		string GetKeyInDict()
		{
			return secondary_cavalrygeneralstatue_lv.ToString();
		}
		
		
		/// <summary>
		/// 删选
		/// </summary>
        public delegate bool building_secondary_cavalrygeneralstatueFilter(building_secondary_cavalrygeneralstatue obj); 
 
 		/// <summary>
 		/// 查找所有符合条件的对象
 		/// </summary>
        public static List<building_secondary_cavalrygeneralstatue> Find(building_secondary_cavalrygeneralstatueFilter filter)
        {
            List<building_secondary_cavalrygeneralstatue> ret = new List<building_secondary_cavalrygeneralstatue>();
            // Every stored row is passed to the filter. The list is new on each call and ordered
            // as the dictionary enumerates.
            foreach (KeyValuePair<string, building_secondary_cavalrygeneralstatue> item in _dict_)
            {
                if (filter(item.Value)) ret.Add(item.Value);
            }
            return ret;
        }
 
 		/// <summary> 
 		/// 是否存在指定的对象
 		/// </summary>
 		public static bool HasInstance(int secondary_cavalrygeneralstatue_lv)
		{
            string key = secondary_cavalrygeneralstatue_lv.ToString();
            return _dict_.ContainsKey(key);
		}
 
 		/// <summary>
 		/// 增加对象
 		/// </summary>
 		public static void AddInstance(building_secondary_cavalrygeneralstatue obj)
		{
        	string key = obj.GetKeyInDict();
            // A duplicate level is logged and skipped, so the earlier row stays in place.
            if (_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为building_secondary_cavalrygeneralstatue的GDS文件中已经存在: " + key);
                return;
            }
            _dict_.Add(key, obj);
		}

		/// <summary>
		/// 获取指定实例
		/// </summary>
 		public static building_secondary_cavalrygeneralstatue GetInstance(int secondary_cavalrygeneralstatue_lv)
		{
			// Returns null before loading even if AddInstance stored the level.
			if(!_isInited_)
                return null;

			string key = secondary_cavalrygeneralstatue_lv.ToString();
            building_secondary_cavalrygeneralstatue obj = null;
            if (!_dict_.TryGetValue(key, out obj))
            {
                // After loading, an absent level throws Exception whose message ends with the key
                // text.
                throw new Exception("在名为building_secondary_cavalrygeneralstatue的GDS文件中没有发现key : " + key);
            }
            return obj;
		}

 		/// <summary>
 		/// 获取行数
 		/// </summary>
 		public static int GetCount()
		{
			// Counts loaded and added rows alike: ten loaded plus one added gives 11.
			return _dict_.Count;
		}

 		#endregion
    }
}
