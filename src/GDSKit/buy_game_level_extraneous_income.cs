/*
 * Maps a purchase count to its gold cost, held in a static dictionary keyed by the count as text.
 * Initialize converts each string row through CreateInstance and stores it under that key once.
 * The other static methods read or extend the same dictionary, and GetInstance returns nothing
 * until Initialize has completed.
 */
using System.Collections.Generic;
using UnityEngine;
namespace GDSKit
{
    public sealed class buy_game_level_extraneous_income
    {
        #region 基础结构
		/// <summary>
		/// Read from column 0 and used as the key; after loading, a count with no row makes
		/// GetInstance throw.
		/// </summary>
		public int buy_times;
		public int need_gold;
		#endregion 

		#region 静态接口
	    private static Dictionary<string, buy_game_level_extraneous_income> _dict_ = new Dictionary<string, buy_game_level_extraneous_income>();
        /// <summary>
        /// False until every row is stored, so a failed load leaves GetInstance returning null.
        /// </summary>
        private static bool _isInited_ = false;
        public static void Initialize(List<string[]> data)
        {
            if (_isInited_)
            {
                return;
            }

            foreach (string[] arr in data)
            {
                buy_game_level_extraneous_income info = CreateInstance(arr);
                string key = info.GetKeyInDict();
                _dict_.Add(key, info);
            }

            _isInited_ = true;
        }

        private static buy_game_level_extraneous_income CreateInstance(string[] objArr)
        {
            // Column 0 is buy_times and column 1 need_gold; a one-cell row throws
            // IndexOutOfRangeException.
            buy_game_level_extraneous_income info = new buy_game_level_extraneous_income
            {
                buy_times = CSVParser.GetAsInt(objArr[0]),
                need_gold = CSVParser.GetAsInt(objArr[1]),
            };

            return info;
        }

        #region 查询相关api

        /// <summary>
        /// 作为在字典中的key
        /// </summary>
        private string GetKeyInDict()
        {
            string key = buy_times.ToString();
            return key;
        }

        public delegate bool buy_game_level_extraneous_incomeFilter(buy_game_level_extraneous_income obj);
        public static List<buy_game_level_extraneous_income> Find(buy_game_level_extraneous_incomeFilter filter)
        {
            // Holds references to stored entries. An empty table gives an empty list and never
            // calls the filter.
            List<buy_game_level_extraneous_income> retList = new List<buy_game_level_extraneous_income>();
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

        public static bool HasInstance(int buy_times)
        {
			// True for loaded and added entries alike, and never throws.
			string key = buy_times.ToString();
			return _dict_.ContainsKey(key);
        }

        public static void AddInstance(buy_game_level_extraneous_income obj)
        {
            string key = obj.GetKeyInDict();
            if(_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为buy_game_level_extraneous_income的GDS文件中已经存在: " + key);
                return;
            }
            // Reached only for a count not yet stored.
            _dict_.Add(key, obj);
        }

        public static buy_game_level_extraneous_income GetInstance(int buy_times)
        {
            if (!_isInited_)
            {
                return null;
            }
            string key = buy_times.ToString();
            buy_game_level_extraneous_income info = null;
            // After loading, a count without a row throws System.Exception, so check HasInstance
            // first when the count may have no row.
            if (!_dict_.TryGetValue(key, out info))
            {
                throw new System.Exception("在名为buy_game_level_extraneous_income的GDS文件中没有发现key : " + key);
            }
            return info;
        }

        public static int GetCount()
        {
            // Counts loaded rows plus added entries.
            return _dict_.Count;
        }
        #endregion

        #endregion
    }
}
