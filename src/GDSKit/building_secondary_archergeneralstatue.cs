/*
 * Holds rows of two integer columns, building one building_secondary_archergeneralstatue per row
 * into a shared static dictionary. The key is the first column as decimal text. Initialize loads
 * once; until it finishes, GetInstance returns null. Once loading has finished, GetInstance throws
 * for a level that is absent. AddInstance, Find, HasInstance and GetCount share the dictionary and
 * ignore whether loading has happened.
 */
using System.Collections.Generic;
using GDSKit;
using UnityEngine;
using System;

namespace GDSKit
{
    /// <summary>
    /// 神射手雕像：神射手雕像等级档案
    /// </summary>
    public sealed class building_secondary_archergeneralstatue  
    {
        #region Preperty  
        /// <summary>
        /// secondary_archergeneralstatue_lv
        /// </summary>
        public Int32 secondary_archergeneralstatue_lv;

        /// <summary>
        /// archer_general_leadership
        /// </summary>
        public Int32 archer_general_leadership;
 	
        #endregion

 		#region Static Method
 
 		/// <summary>
 		/// Level 4 is kept under "4". Loading and AddInstance both write here.
 		/// </summary>
 		static Dictionary<string, building_secondary_archergeneralstatue> _dict_ = new Dictionary<string, building_secondary_archergeneralstatue>();
 		static bool _isInited_ = false;
 
 		/// <summary>
 		/// 初始化
 		/// </summary>
		public static void Initialize(List<string[]> data)
		{
 			// Only the first call loads; later calls are ignored.
 			if(_isInited_) return;
 			foreach(string[] objArr in data)
 			{
                building_secondary_archergeneralstatue obj = building_secondary_archergeneralstatue.CreateInstance(objArr);
 				string key = obj.GetKeyInDict();
 				// A repeated level, or one already inserted by AddInstance, makes Add throw
 				// ArgumentException and leaves _isInited_ false.
 				_dict_.Add(key,obj);
 			}
 			_isInited_ = true;
		}
		
		static building_secondary_archergeneralstatue CreateInstance(string[] objArr)
		{
			// Cells 0 and 1 are read by position; a shorter row throws IndexOutOfRangeException.
			return new building_secondary_archergeneralstatue
			{
				secondary_archergeneralstatue_lv = CSVParser.GetAsInt(objArr[0]),
				archer_general_leadership = CSVParser.GetAsInt(objArr[1]),
			};
		}
		
		string GetKeyInDict()
		{
			return secondary_archergeneralstatue_lv.ToString();
		}
		
		
		/// <summary>
		/// 删选
		/// </summary>
        public delegate bool building_secondary_archergeneralstatueFilter(building_secondary_archergeneralstatue obj); 
 
 		/// <summary>
 		/// 查找所有符合条件的对象
 		/// </summary>
        public static List<building_secondary_archergeneralstatue> Find(building_secondary_archergeneralstatueFilter filter)
        {
            List<building_secondary_archergeneralstatue> ret = new List<building_secondary_archergeneralstatue>();
            // Before any row is stored this returns an empty list. A null filter throws
            // NullReferenceException once at least one row exists.
            foreach (KeyValuePair<string, building_secondary_archergeneralstatue> item in _dict_)
            {
                if (filter(item.Value)) ret.Add(item.Value);
            }
            return ret;
        }
 
 		/// <summary> 
 		/// 是否存在指定的对象
 		/// </summary>
 		public static bool HasInstance(int secondary_archergeneralstatue_lv)
		{
            string key = secondary_archergeneralstatue_lv.ToString();
            return _dict_.ContainsKey(key);
		}
 
 		/// <summary>
 		/// 增加对象
 		/// </summary>
 		public static void AddInstance(building_secondary_archergeneralstatue obj)
		{
        	// The key is taken from the object, so the level field decides where it lands.
        	string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为building_secondary_archergeneralstatue的GDS文件中已经存在: " + key);
                return;
            }
            _dict_.Add(key, obj);
		}

		/// <summary>
		/// 获取指定实例
		/// </summary>
 		public static building_secondary_archergeneralstatue GetInstance(int secondary_archergeneralstatue_lv)
		{
			if(!_isInited_)
                return null;

			string key = secondary_archergeneralstatue_lv.ToString();
            building_secondary_archergeneralstatue obj = null;
            if (!_dict_.TryGetValue(key, out obj))
            {
                // After loading, a missing level throws rather than returning null. HasInstance
                // can be checked first.
                throw new Exception("在名为building_secondary_archergeneralstatue的GDS文件中没有发现key : " + key);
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
