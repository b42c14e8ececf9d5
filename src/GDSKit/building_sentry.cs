/*
 * Holds sentry levels with their spy, warning and mass warning levels in a static dictionary keyed
 * by the sentry level as text. Initialize turns each string row into an instance through
 * CreateInstance and stores it once. Every other static method works on that same dictionary, and
 * GetInstance returns null until Initialize has completed.
 */
using System.Collections.Generic;
using UnityEngine;
namespace GDSKit
{
    public sealed class building_sentry
    {
        #region 基础结构
		public int sentry_level;
		public int spy_level;
		public int warning_level;
		public int mass_warning_level;
		#endregion 

		#region 静态接口
	    private static Dictionary<string, building_sentry> _dict_ = new Dictionary<string, building_sentry>();
        private static bool _isInited_ = false;
        public static void Initialize(List<string[]> data)
        {
            if (_isInited_)
            {
                return;
            }

            // A null data list throws NullReferenceException here, before anything is stored.
            foreach (string[] arr in data)
            {
                building_sentry info = CreateInstance(arr);
                string key = info.GetKeyInDict();
                _dict_.Add(key, info);
            }

            _isInited_ = true;
        }

        /// <summary>
        /// Columns 0 to 3 fill sentry_level, spy_level, warning_level and mass_warning_level, in
        /// that order.
        /// </summary>
        private static building_sentry CreateInstance(string[] objArr)
        {
            building_sentry info = new building_sentry
            {
                sentry_level = CSVParser.GetAsInt(objArr[0]),
                spy_level = CSVParser.GetAsInt(objArr[1]),
                warning_level = CSVParser.GetAsInt(objArr[2]),
                mass_warning_level = CSVParser.GetAsInt(objArr[3]),
            };

            return info;
        }

        #region 查询相关api

        /// <summary>
        /// 作为在字典中的key
        /// </summary>
        private string GetKeyInDict()
        {
            // Sentry level 2 maps to "2"; every lookup converts its int argument the same way.
            string key = sentry_level.ToString();
            return key;
        }

        public delegate bool building_sentryFilter(building_sentry obj);
        public static List<building_sentry> Find(building_sentryFilter filter)
        {
            List<building_sentry> retList = new List<building_sentry>();
            var ie = _dict_.GetEnumerator();
            // Every entry is passed to the filter, so the cost grows with the size of the table.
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

        public static bool HasInstance(int sentry_level)
        {
			string key = sentry_level.ToString();
			return _dict_.ContainsKey(key);
        }

        public static void AddInstance(building_sentry obj)
        {
            string key = obj.GetKeyInDict();
            // A duplicate is logged and dropped, leaving the stored entry unchanged.
            if(_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为building_sentry的GDS文件中已经存在: " + key);
                return;
            }
            _dict_.Add(key, obj);
        }

        public static building_sentry GetInstance(int sentry_level)
        {
            // Initialize must have completed; until then the answer is null.
            if (!_isInited_)
            {
                return null;
            }
            string key = sentry_level.ToString();
            building_sentry info = null;
            // After loading, a sentry level without a row throws System.Exception.
            if (!_dict_.TryGetValue(key, out info))
            {
                throw new System.Exception("在名为building_sentry的GDS文件中没有发现key : " + key);
            }
            return info;
        }

        public static int GetCount()
        {
            // The number of distinct sentry levels held.
            return _dict_.Count;
        }
        #endregion

        #endregion
    }
}
