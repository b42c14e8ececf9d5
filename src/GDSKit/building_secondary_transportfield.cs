/*
 * Stores transport field levels with their gather rate in a static dictionary keyed by the level
 * as decimal text. Initialize fills it once from string rows via CreateInstance, and AddInstance
 * inserts single entries while skipping known levels. HasInstance, GetInstance, Find and GetCount
 * read it, with GetInstance answering only after Initialize.
 */
using System.Collections.Generic;
using UnityEngine;
namespace GDSKit
{
    public sealed class building_secondary_transportfield
    {
        #region 基础结构
		public int secondary_transportfield_lv;
		public int gather_per_rate;
		#endregion 

		#region 静态接口
	    /// <summary>
	    /// Static, so all callers in the process share one table; nothing here ever removes an
	    /// entry.
	    /// </summary>
	    private static Dictionary<string, building_secondary_transportfield> _dict_ = new Dictionary<string, building_secondary_transportfield>();
        private static bool _isInited_ = false;
        public static void Initialize(List<string[]> data)
        {
            if (_isInited_)
            {
                return;
            }

            // Rows are processed in list order, so a duplicate level fails on its second
            // occurrence, after the earlier rows are already stored.
            foreach (string[] arr in data)
            {
                building_secondary_transportfield info = CreateInstance(arr);
                string key = info.GetKeyInDict();
                _dict_.Add(key, info);
            }

            _isInited_ = true;
        }

        private static building_secondary_transportfield CreateInstance(string[] objArr)
        {
            // Column 0 is the level key and column 1 the gather rate.
            building_secondary_transportfield info = new building_secondary_transportfield
            {
                secondary_transportfield_lv = CSVParser.GetAsInt(objArr[0]),
                gather_per_rate = CSVParser.GetAsInt(objArr[1]),
            };

            return info;
        }

        #region 查询相关api

        /// <summary>
        /// 作为在字典中的key
        /// </summary>
        private string GetKeyInDict()
        {
            string key = secondary_transportfield_lv.ToString();
            return key;
        }

        public delegate bool building_secondary_transportfieldFilter(building_secondary_transportfield obj);
        public static List<building_secondary_transportfield> Find(building_secondary_transportfieldFilter filter)
        {
            // Matches go into a fresh list, so callers can change the list without touching the
            // dictionary.
            List<building_secondary_transportfield> retList = new List<building_secondary_transportfield>();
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

        public static bool HasInstance(int secondary_transportfield_lv)
        {
			// Unlike GetInstance, this answers before Initialize and never throws for a missing
			// level.
			string key = secondary_transportfield_lv.ToString();
			return _dict_.ContainsKey(key);
        }

        public static void AddInstance(building_secondary_transportfield obj)
        {
            string key = obj.GetKeyInDict();
            if(_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为building_secondary_transportfield的GDS文件中已经存在: " + key);
                return;
            }
            // Stored only when the level is new; an earlier entry is never replaced.
            _dict_.Add(key, obj);
        }

        public static building_secondary_transportfield GetInstance(int secondary_transportfield_lv)
        {
            if (!_isInited_)
            {
                // A null here means loading has not finished, not that the level is missing.
                return null;
            }
            string key = secondary_transportfield_lv.ToString();
            building_secondary_transportfield info = null;
            if (!_dict_.TryGetValue(key, out info))
            {
                throw new System.Exception("在名为building_secondary_transportfield的GDS文件中没有发现key : " + key);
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
