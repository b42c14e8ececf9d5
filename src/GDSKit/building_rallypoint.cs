/*
 * Holds rows of five integer columns, building one building_rallypoint per row into a shared
 * static dictionary. The key is the first column as decimal text. Initialize fills the dictionary
 * once from the parsed rows, and AddInstance may add more rows before or after that. GetInstance
 * only answers once Initialize has completed. Find, HasInstance and GetCount work on whatever the
 * dictionary holds at the time.
 */
using System.Collections.Generic;
using GDSKit;
using UnityEngine;
using System;

namespace GDSKit
{
    /// <summary>
    /// 集结点：集结点枚举表
    /// </summary>
    public sealed class building_rallypoint  
    {
        #region Preperty  
        /// <summary>
        /// rallypoint_level
        /// </summary>
        public Int32 rallypoint_level;

        /// <summary>
        /// squad_count
        /// </summary>
        public Int32 squad_count;

        /// <summary>
        /// max_resource_transportation
        /// </summary>
        public Int32 max_resource_transportation;

        /// <summary>
        /// tax_rate
        /// </summary>
        public Int32 tax_rate;

        /// <summary>
        /// transport_squad_count
        /// </summary>
        public Int32 transport_squad_count;
 	
        #endregion

 		#region Static Method
 
 		/// <summary>
 		/// Level 12 is kept under the key "12".
 		/// </summary>
 		static Dictionary<string, building_rallypoint> _dict_ = new Dictionary<string, building_rallypoint>();
 		static bool _isInited_ = false;
 
 		/// <summary>
 		/// 初始化
 		/// </summary>
		public static void Initialize(List<string[]> data)
		{
 			// Repeat calls are ignored, so rows passed the second time are dropped without notice.
 			if(_isInited_) return;
 			foreach(string[] objArr in data)
 			{
                building_rallypoint obj = building_rallypoint.CreateInstance(objArr);
 				string key = obj.GetKeyInDict();
 				// A repeated level throws ArgumentException here. It also throws if AddInstance
 				// already inserted that level before Initialize ran.
 				_dict_.Add(key,obj);
 			}
 			_isInited_ = true;
		}
		
		static building_rallypoint CreateInstance(string[] objArr)
		{
			// Cells 0 to 4 fill the fields in order. A row shorter than five cells throws
			// IndexOutOfRangeException.
			return new building_rallypoint
			{
				rallypoint_level = CSVParser.GetAsInt(objArr[0]),
				squad_count = CSVParser.GetAsInt(objArr[1]),
				max_resource_transportation = CSVParser.GetAsInt(objArr[2]),
				tax_rate = CSVParser.GetAsInt(objArr[3]),
				transport_squad_count = CSVParser.GetAsInt(objArr[4]),
			};
		}
		
		string GetKeyInDict()
		{
			return rallypoint_level.ToString();
		}
		
		
		/// <summary>
		/// 删选
		/// </summary>
        public delegate bool building_rallypointFilter(building_rallypoint obj); 
 
 		/// <summary>
 		/// 查找所有符合条件的对象
 		/// </summary>
        public static List<building_rallypoint> Find(building_rallypointFilter filter)
        {
            List<building_rallypoint> ret = new List<building_rallypoint>();
            foreach (KeyValuePair<string, building_rallypoint> item in _dict_)
            {
                if (filter(item.Value)) ret.Add(item.Value);
            }
            return ret;
        }
 
 		/// <summary> 
 		/// 是否存在指定的对象
 		/// </summary>
 		public static bool HasInstance(int rallypoint_level)
		{
            string key = rallypoint_level.ToString();
            return _dict_.ContainsKey(key);
		}
 
 		/// <summary>
 		/// 增加对象
 		/// </summary>
 		public static void AddInstance(building_rallypoint obj)
		{
        	string key = obj.GetKeyInDict();
            // Unlike loading, a duplicate here only logs a warning and keeps the row already
            // stored.
            if (_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为building_rallypoint的GDS文件中已经存在: " + key);
                return;
            }
            _dict_.Add(key, obj);
		}

		/// <summary>
		/// 获取指定实例
		/// </summary>
 		public static building_rallypoint GetInstance(int rallypoint_level)
		{
			// Returns null before loading even when AddInstance has already stored the requested
			// level.
			if(!_isInited_)
                return null;

			string key = rallypoint_level.ToString();
            building_rallypoint obj = null;
            if (!_dict_.TryGetValue(key, out obj))
            {
                throw new Exception("在名为building_rallypoint的GDS文件中没有发现key : " + key);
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
