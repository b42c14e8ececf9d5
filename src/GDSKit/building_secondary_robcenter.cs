/*
 * Holds one row per rob center level, built from string rows and kept in a static dictionary keyed
 * by the level as text. Initialize fills the dictionary once, AddInstance can insert more entries,
 * and the lookup methods read from it. GetInstance works only once Initialize has completed; the
 * rest work at any time.
 */
using System.Collections.Generic;
using UnityEngine;
namespace GDSKit
{
    public sealed class building_secondary_robcenter
    {
        #region 基础结构
		public int secondary_robcenter_lv;
		public int city_pvp_load;
		#endregion 

		#region 静态接口
	    private static Dictionary<string, building_secondary_robcenter> _dict_ = new Dictionary<string, building_secondary_robcenter>();
        /// <summary>
        /// Stays false if Initialize throws partway, while the rows added before the throw remain
        /// in the dictionary.
        /// </summary>
        private static bool _isInited_ = false;
        public static void Initialize(List<string[]> data)
        {
            // A second call is ignored even when it is given different rows.
            if (_isInited_)
            {
                return;
            }

            foreach (string[] arr in data)
            {
                building_secondary_robcenter info = CreateInstance(arr);
                string key = info.GetKeyInDict();
                _dict_.Add(key, info);
            }

            _isInited_ = true;
        }

        /// <summary>
        /// Column 0 is the level and column 1 the load value. Extra cells are ignored, and a
        /// missing one throws IndexOutOfRangeException.
        /// </summary>
        private static building_secondary_robcenter CreateInstance(string[] objArr)
        {
            building_secondary_robcenter info = new building_secondary_robcenter
            {
                secondary_robcenter_lv = CSVParser.GetAsInt(objArr[0]),
                city_pvp_load = CSVParser.GetAsInt(objArr[1]),
            };

            return info;
        }

        #region 查询相关api

        /// <summary>
        /// 作为在字典中的key
        /// </summary>
        private string GetKeyInDict()
        {
            string key = secondary_robcenter_lv.ToString();
            return key;
        }

        public delegate bool building_secondary_robcenterFilter(building_secondary_robcenter obj);
        public static List<building_secondary_robcenter> Find(building_secondary_robcenterFilter filter)
        {
            List<building_secondary_robcenter> retList = new List<building_secondary_robcenter>();
            // Visits entries in dictionary order, which is not guaranteed to follow level order.
            var ie = _dict_.GetEnumerator();
            while (ie.MoveNext())
            {
                if (filter(ie.Current.Value))
                {
                    retList.Add(ie.Current.Value);
                }
            }
            // A new list every call, empty when nothing matches or nothing is loaded.
            return retList;
        }

        #endregion

        #region 增删改查相关api

        public static bool HasInstance(int secondary_robcenter_lv)
        {
			string key = secondary_robcenter_lv.ToString();
			// Does not check _isInited_, so it sees entries added through AddInstance before
			// loading.
			return _dict_.ContainsKey(key);
        }

        public static void AddInstance(building_secondary_robcenter obj)
        {
            string key = obj.GetKeyInDict();
            // If this runs before Initialize, a later row with the same level makes Initialize's
            // Add throw.
            if(_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为building_secondary_robcenter的GDS文件中已经存在: " + key);
                return;
            }
            _dict_.Add(key, obj);
        }

        public static building_secondary_robcenter GetInstance(int secondary_robcenter_lv)
        {
            if (!_isInited_)
            {
                return null;
            }
            string key = secondary_robcenter_lv.ToString();
            building_secondary_robcenter info = null;
            if (!_dict_.TryGetValue(key, out info))
            {
                throw new System.Exception("在名为building_secondary_robcenter的GDS文件中没有发现key : " + key);
            }
            return info;
        }

        public static int GetCount()
        {
            return _dict_.Count;
        }
        #endregion

        #endregion
    }
}
