/*
 * Maps each storeroom level to its own and protected limits for food, wood and silver, loaded from
 * string rows into a static dictionary keyed by the level as text. Initialize builds entries
 * through CreateInstance and GetKeyInDict. The query methods and AddInstance share that
 * dictionary, and GetInstance refuses to answer until Initialize has finished.
 */
using System.Collections.Generic;
using UnityEngine;
namespace GDSKit
{
    public sealed class building_secondary_storeroom
    {
        #region 基础结构
		public int secondary_storeroom_lv;
		public int own_foodlimit;
		public int own_woodlimit;
		public int own_silverlimit;
		public int protect_foodlimit;
		public int protect_woodlimit;
		public int protect_silverlimit;
		#endregion 

		#region 静态接口
	    /// <summary>
	    /// One entry per distinct level. Keys are decimal text, so level 12 is stored as "12".
	    /// </summary>
	    private static Dictionary<string, building_secondary_storeroom> _dict_ = new Dictionary<string, building_secondary_storeroom>();
        private static bool _isInited_ = false;
        public static void Initialize(List<string[]> data)
        {
            if (_isInited_)
            {
                return;
            }

            // An empty list still sets _isInited_, after which GetInstance throws for every level
            // not added through AddInstance.
            foreach (string[] arr in data)
            {
                building_secondary_storeroom info = CreateInstance(arr);
                string key = info.GetKeyInDict();
                _dict_.Add(key, info);
            }

            _isInited_ = true;
        }

        /// <summary>
        /// Positions are fixed: 0 is the level, 1 to 3 are the own limits for food, wood and
        /// silver, and 4 to 6 are the protect limits in the same order. A row under seven cells
        /// throws IndexOutOfRangeException.
        /// </summary>
        private static building_secondary_storeroom CreateInstance(string[] objArr)
        {
            building_secondary_storeroom info = new building_secondary_storeroom
            {
                secondary_storeroom_lv = CSVParser.GetAsInt(objArr[0]),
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
            string key = secondary_storeroom_lv.ToString();
            return key;
        }

        public delegate bool building_secondary_storeroomFilter(building_secondary_storeroom obj);
        public static List<building_secondary_storeroom> Find(building_secondary_storeroomFilter filter)
        {
            List<building_secondary_storeroom> retList = new List<building_secondary_storeroom>();
            var ie = _dict_.GetEnumerator();
            while (ie.MoveNext())
            {
                // The filter must not call AddInstance, because changing a Dictionary during
                // enumeration makes MoveNext throw InvalidOperationException.
                if (filter(ie.Current.Value))
                {
                    retList.Add(ie.Current.Value);
                }
            }
            return retList;
        }

        #endregion

        #region 增删改查相关api

        public static bool HasInstance(int secondary_storeroom_lv)
        {
			string key = secondary_storeroom_lv.ToString();
			return _dict_.ContainsKey(key);
        }

        public static void AddInstance(building_secondary_storeroom obj)
        {
            // A null obj throws NullReferenceException here.
            string key = obj.GetKeyInDict();
            if(_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为building_secondary_storeroom的GDS文件中已经存在: " + key);
                return;
            }
            _dict_.Add(key, obj);
        }

        public static building_secondary_storeroom GetInstance(int secondary_storeroom_lv)
        {
            // Before Initialize this yields null, so callers must handle null as well as the
            // missing-key exception.
            if (!_isInited_)
            {
                return null;
            }
            string key = secondary_storeroom_lv.ToString();
            building_secondary_storeroom info = null;
            if (!_dict_.TryGetValue(key, out info))
            {
                // The message carries the table name and the requested key.
                throw new System.Exception("在名为building_secondary_storeroom的GDS文件中没有发现key : " + key);
            }
            return info;
        }

        public static int GetCount()
        {
            // Counts every stored entry, loaded or added, and is 0 before anything is stored.
            return _dict_.Count;
        }
        #endregion

        #endregion
    }
}
