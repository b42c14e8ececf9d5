/*
 * Loads level rows into a static dictionary keyed by the level column and answers lookups from it.
 * Initialize turns each string row into an instance via CreateInstance and files it under
 * GetKeyInDict's text key. HasInstance, GetInstance, Find and GetCount read that dictionary, and
 * AddInstance writes to it. GetInstance answers only after Initialize has finished.
 */
using System.Collections.Generic;
using UnityEngine;
namespace GDSKit
{
    public sealed class building_secondary_productionstatue
    {
        #region 基础结构
		public int secondary_productionstatue_lv;
		public int food_per_rate;
		public int wood_per_rate;
		public int silver_per_rate;
		public int tap_resource_value_food;
		public int tap_resource_value_wood;
		public int tap_resource_value_silver;
		#endregion 

		#region 静态接口
	    private static Dictionary<string, building_secondary_productionstatue> _dict_ = new Dictionary<string, building_secondary_productionstatue>();
        /// <summary>
        /// Set only after every row is stored. It turns repeat Initialize calls into no-ops and
        /// gates GetInstance.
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
                building_secondary_productionstatue info = CreateInstance(arr);
                string key = info.GetKeyInDict();
                // Dictionary.Add throws on a repeated level, which stops loading and leaves
                // _isInited_ false.
                _dict_.Add(key, info);
            }

            _isInited_ = true;
        }

        /// <summary>
        /// Columns are positional: 0 is the level key, 1 to 3 are the per-rate values for food,
        /// wood and silver, and 4 to 6 are the tap values in the same order. A row with fewer than
        /// seven cells throws IndexOutOfRangeException.
        /// </summary>
        private static building_secondary_productionstatue CreateInstance(string[] objArr)
        {
            building_secondary_productionstatue info = new building_secondary_productionstatue
            {
                secondary_productionstatue_lv = CSVParser.GetAsInt(objArr[0]),
                food_per_rate = CSVParser.GetAsInt(objArr[1]),
                wood_per_rate = CSVParser.GetAsInt(objArr[2]),
                silver_per_rate = CSVParser.GetAsInt(objArr[3]),
                tap_resource_value_food = CSVParser.GetAsInt(objArr[4]),
                tap_resource_value_wood = CSVParser.GetAsInt(objArr[5]),
                tap_resource_value_silver = CSVParser.GetAsInt(objArr[6]),
            };

            return info;
        }

        #region 查询相关api

        /// <summary>
        /// 作为在字典中的key
        /// </summary>
        private string GetKeyInDict()
        {
            // Level 3 becomes "3". HasInstance and GetInstance build keys the same way, so int
            // lookups match stored entries.
            string key = secondary_productionstatue_lv.ToString();
            return key;
        }

        public delegate bool building_secondary_productionstatueFilter(building_secondary_productionstatue obj);
        public static List<building_secondary_productionstatue> Find(building_secondary_productionstatueFilter filter)
        {
            List<building_secondary_productionstatue> retList = new List<building_secondary_productionstatue>();
            var ie = _dict_.GetEnumerator();
            while (ie.MoveNext())
            {
                // A null filter throws here, but only if the dictionary has entries.
                if (filter(ie.Current.Value))
                {
                    retList.Add(ie.Current.Value);
                }
            }
            return retList;
        }

        #endregion

        #region 增删改查相关api

        public static bool HasInstance(int secondary_productionstatue_lv)
        {
			string key = secondary_productionstatue_lv.ToString();
			return _dict_.ContainsKey(key);
        }

        public static void AddInstance(building_secondary_productionstatue obj)
        {
            string key = obj.GetKeyInDict();
            // A repeated level logs a warning and keeps the first entry.
            if(_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为building_secondary_productionstatue的GDS文件中已经存在: " + key);
                return;
            }
            _dict_.Add(key, obj);
        }

        public static building_secondary_productionstatue GetInstance(int secondary_productionstatue_lv)
        {
            // Returns null before Initialize completes, even if AddInstance has already stored
            // entries.
            if (!_isInited_)
            {
                return null;
            }
            string key = secondary_productionstatue_lv.ToString();
            building_secondary_productionstatue info = null;
            // A missing level throws instead of returning null, so check HasInstance first when
            // unsure.
            if (!_dict_.TryGetValue(key, out info))
            {
                throw new System.Exception("在名为building_secondary_productionstatue的GDS文件中没有发现key : " + key);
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
