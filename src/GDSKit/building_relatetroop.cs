/*
 * Holds rows of two text columns, building one building_relatetroop per row into a shared static
 * dictionary. The dictionary is keyed by the first column's text unchanged. Initialize loads the
 * rows once, and GetInstance returns null until that load completes. AddInstance, Find,
 * HasInstance and GetCount use the same dictionary at any time.
 */
using System.Collections.Generic;
using GDSKit;
using UnityEngine;
using System;

namespace GDSKit
{
    /// <summary>
    /// 建筑物相关兵种：建筑物相关兵种对应表
    /// </summary>
    public sealed class building_relatetroop  
    {
        #region Preperty  
        /// <summary>
        /// building_name
        /// </summary>
        public string building_name;

        /// <summary>
        /// troop_name
        /// </summary>
        public string troop_name;
 	
        #endregion

 		#region Static Method
 
 		/// <summary>
 		/// The default string comparer is ordinal and case-sensitive, so "Farm" and "farm" are
 		/// separate keys.
 		/// </summary>
 		static Dictionary<string, building_relatetroop> _dict_ = new Dictionary<string, building_relatetroop>();
 		static bool _isInited_ = false;
 
 		/// <summary>
 		/// 初始化
 		/// </summary>
		public static void Initialize(List<string[]> data)
		{
 			if(_isInited_) return;
 			foreach(string[] objArr in data)
 			{
                building_relatetroop obj = building_relatetroop.CreateInstance(objArr);
 				string key = obj.GetKeyInDict();
 				// A repeated first-column value throws ArgumentException and ends loading with
 				// _isInited_ still false.
 				_dict_.Add(key,obj);
 			}
 			_isInited_ = true;
		}
		
		/// <summary>
		/// Each cell is passed through string.Intern, so equal texts across rows share one string
		/// instance.
		/// </summary>
		static building_relatetroop CreateInstance(string[] objArr)
		{
			return new building_relatetroop
			{
				building_name = string.Intern(CSVParser.GetAsString(objArr[0])),
				troop_name = string.Intern(CSVParser.GetAsString(objArr[1])),
			};
		}
		
		string GetKeyInDict()
		{
			// ToString on a string returns that same string, so the key is exactly building_name.
			return building_name.ToString();
		}
		
		
		/// <summary>
		/// 删选
		/// </summary>
        public delegate bool building_relatetroopFilter(building_relatetroop obj); 
 
 		/// <summary>
 		/// 查找所有符合条件的对象
 		/// </summary>
        public static List<building_relatetroop> Find(building_relatetroopFilter filter)
        {
            List<building_relatetroop> ret = new List<building_relatetroop>();
            foreach (KeyValuePair<string, building_relatetroop> item in _dict_)
            {
                if (filter(item.Value)) ret.Add(item.Value);
            }
            return ret;
        }
 
 		/// <summary> 
 		/// 是否存在指定的对象
 		/// </summary>
 		public static bool HasInstance(string building_name)
		{
            // A null name throws NullReferenceException here rather than returning false.
            string key = building_name.ToString();
            return _dict_.ContainsKey(key);
		}
 
 		/// <summary>
 		/// 增加对象
 		/// </summary>
 		public static void AddInstance(building_relatetroop obj)
		{
        	string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为building_relatetroop的GDS文件中已经存在: " + key);
                return;
            }
            _dict_.Add(key, obj);
		}

		/// <summary>
		/// 获取指定实例
		/// </summary>
 		public static building_relatetroop GetInstance(string building_name)
		{
			// The check runs before the key is built, so a null name before loading returns null
			// instead of throwing.
			if(!_isInited_)
                return null;

			string key = building_name.ToString();
            building_relatetroop obj = null;
            if (!_dict_.TryGetValue(key, out obj))
            {
                throw new Exception("在名为building_relatetroop的GDS文件中没有发现key : " + key);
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
