/*
 * Keeps storehouse levels with their own and protected limits for food, wood and silver, read from
 * string rows into a static dictionary keyed by level text. Initialize loads rows once, and
 * AddInstance adds entries for new levels. HasInstance, GetInstance, Find and GetCount read the
 * dictionary; GetInstance is the one call that needs Initialize to have completed.
 */
using System.Collections.Generic;
using UnityEngine;
namespace GDSKit
{
    public sealed class building_storehouse
    {
        #region 基础结构
		public int storehouse_lv;
		public int own_foodlimit;
		public int own_woodlimit;
		public int own_silverlimit;
		public int protect_foodlimit;
		public int protect_woodlimit;
		public int protect_silverlimit;
		#endregion 

		#region 静态接口
	    /// <summary>
	    /// Created with the class and filled by Initialize and AddInstance; values are never
	    /// replaced once stored.
	    /// </summary>
	    private static Dictionary<string, building_storehouse> _dict_ = new Dictionary<string, building_storehouse>();
        private static bool _isInited_ = false;
        public static void Initialize(List<string[]> data)
        {
            // Only the first successful call loads data.
            if (_isInited_)
            {
                return;
            }

            foreach (string[] arr in data)
            {
                building_storehouse info = CreateInstance(arr);
                string key = info.GetKeyInDict();
                _dict_.Add(key, info);
            }

            _isInited_ = true;
        }

        private static building_storehouse CreateInstance(string[] objArr)
        {
            // Same seven-column layout as building_secondary_storeroom: the level, three own
            // limits, then three protect limits, each triple in food, wood, silver order. A row
            // under seven cells throws IndexOutOfRangeException.
            building_storehouse info = new building_storehouse
            {
                storehouse_lv = CSVParser.GetAsInt(objArr[0]),
                own_foodlimit = CSVParser.GetAsInt(objArr[1]),
                own_woodlimit = CSVParser.GetAsInt(objArr[2]),
                own_silverlimit = CSVParser.GetAsInt(objArr[3]),
                protect_foodlimit = CSVParser.GetAsInt(objArr[4]),
                protect_woodlimit = CSVParser.GetAsInt(objArr[5]),
                protect_silverlimit = CSVParser.GetAsInt(objArr[6]),
            };

            return info;
        }

        #region 查询相关api

        /// <summary>
        /// 作为在字典中的key
        /// </summary>
        private string GetKeyInDict()
        {
            string key = storehouse_lv.ToString();
            return key;
        }

        public delegate bool building_storehouseFilter(building_storehouse obj);
        public static List<building_storehouse> Find(building_storehouseFilter filter)
        {
            // Built fresh on each call, but the entries inside are shared with the dictionary.
            List<building_storehouse> retList = new List<building_storehouse>();
            var ie = _dict_.GetEnumerator();
            while (ie.MoveNext())
            {
                if (filter(ie.Current.Value))
                {
                    retList.Add(ie.Current.Value);
                }
            }
            return retList;
        }

        #endregion

        #region 增删改查相关api

        public static bool HasInstance(int storehouse_lv)
        {
			string key = storehouse_lv.ToString();
			// A presence test that never throws, usable before GetInstance to avoid its exception.
			return _dict_.ContainsKey(key);
        }

        public static void AddInstance(building_storehouse obj)
        {
            string key = obj.GetKeyInDict();
            if(_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为building_storehouse的GDS文件中已经存在: " + key);
                return;
            }
            _dict_.Add(key, obj);
        }

        public static building_storehouse GetInstance(int storehouse_lv)
        {
            if (!_isInited_)
            {
                // Null here means the table is not yet loaded.
                return null;
            }
            string key = storehouse_lv.ToString();
            building_storehouse info = null;
            // The thrown message names the table and the missing key.
            if (!_dict_.TryGetValue(key, out info))
            {
                throw new System.Exception("在名为building_storehouse的GDS文件中没有发现key : " + key);
            }
            return info;
        }

        public static int GetCount()
        {
            // Stays 0 until rows or added entries are stored.
            return _dict_.Count;
        }
        #endregion

        #endregion
    }
}
