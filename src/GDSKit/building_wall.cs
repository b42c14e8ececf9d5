/*
 * Holds wall levels with their health and tower combat values in a static dictionary keyed by the
 * wall level as text. Initialize turns string rows into instances through CreateInstance, which
 * reads most columns as ints and three as floats. Lookups, Find, GetCount and AddInstance share
 * that dictionary, and GetInstance answers only after Initialize.
 */
using System.Collections.Generic;
using UnityEngine;
namespace GDSKit
{
    public sealed class building_wall
    {
        #region 基础结构
		public int wall_lv;
		public int wall_health;
		public int tower_range;
		public int tower_attack_speed;
		public int tower_attack;
		public int archer_counts;
		/// <summary>
		/// tower_hit, tower_dodge and tower_crit are the only float fields here, read from columns
		/// 6 to 8.
		/// </summary>
		public float tower_hit;
		public float tower_dodge;
		public float tower_crit;
		public int tower_impale;
		#endregion 

		#region 静态接口
	    private static Dictionary<string, building_wall> _dict_ = new Dictionary<string, building_wall>();
        private static bool _isInited_ = false;
        public static void Initialize(List<string[]> data)
        {
            if (_isInited_)
            {
                return;
            }

            // Each row must have a distinct wall level; a repeat throws from Dictionary.Add and
            // leaves loading unfinished.
            foreach (string[] arr in data)
            {
                building_wall info = CreateInstance(arr);
                string key = info.GetKeyInDict();
                _dict_.Add(key, info);
            }

            _isInited_ = true;
        }

        private static building_wall CreateInstance(string[] objArr)
        {
            // Column order matters: 0 wall_lv, 1 wall_health, 2 tower_range, 3 tower_attack_speed,
            // 4 tower_attack, 5 archer_counts, 6 to 8 the floats, 9 tower_impale. A row under ten
            // cells throws IndexOutOfRangeException.
            building_wall info = new building_wall
            {
                wall_lv = CSVParser.GetAsInt(objArr[0]),
                wall_health = CSVParser.GetAsInt(objArr[1]),
                tower_range = CSVParser.GetAsInt(objArr[2]),
                tower_attack_speed = CSVParser.GetAsInt(objArr[3]),
                tower_attack = CSVParser.GetAsInt(objArr[4]),
                archer_counts = CSVParser.GetAsInt(objArr[5]),
                tower_hit = CSVParser.GetAsFloat(objArr[6]),
                tower_dodge = CSVParser.GetAsFloat(objArr[7]),
                tower_crit = CSVParser.GetAsFloat(objArr[8]),
                tower_impale = CSVParser.GetAsInt(objArr[9]),
            };

            return info;
        }

        #region 查询相关api

        /// <summary>
        /// 作为在字典中的key
        /// </summary>
        private string GetKeyInDict()
        {
            // Wall level 10 becomes "10", matching the keys HasInstance and GetInstance build.
            string key = wall_lv.ToString();
            return key;
        }

        public delegate bool building_wallFilter(building_wall obj);
        public static List<building_wall> Find(building_wallFilter filter)
        {
            List<building_wall> retList = new List<building_wall>();
            var ie = _dict_.GetEnumerator();
            while (ie.MoveNext())
            {
                // The filter sees the live stored objects, not copies.
                if (filter(ie.Current.Value))
                {
                    retList.Add(ie.Current.Value);
                }
            }
            return retList;
        }

        #endregion

        #region 增删改查相关api

        public static bool HasInstance(int wall_lv)
        {
			string key = wall_lv.ToString();
			return _dict_.ContainsKey(key);
        }

        public static void AddInstance(building_wall obj)
        {
            string key = obj.GetKeyInDict();
            // A duplicate wall level leaves the dictionary unchanged apart from a warning.
            if(_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为building_wall的GDS文件中已经存在: " + key);
                return;
            }
            _dict_.Add(key, obj);
        }

        public static building_wall GetInstance(int wall_lv)
        {
            // Null signals only that Initialize has not completed; a missing level throws below
            // instead.
            if (!_isInited_)
            {
                return null;
            }
            string key = wall_lv.ToString();
            building_wall info = null;
            if (!_dict_.TryGetValue(key, out info))
            {
                throw new System.Exception("在名为building_wall的GDS文件中没有发现key : " + key);
            }
            return info;
        }

        public static int GetCount()
        {
            // Counts the distinct wall levels stored.
            return _dict_.Count;
        }
        #endregion

        #endregion
    }
}
