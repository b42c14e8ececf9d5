/*
 * Holds turret upgrade rows, one per level, each with a wall health value and three tower
 * adjustments, in a static dictionary keyed by the level text. Initialize loads every row once
 * through CreateInstance. AddInstance, the has/get lookups, Find and GetCount share the same
 * dictionary, and GetInstance needs Initialize to have finished.
 */
using System.Collections.Generic;
using UnityEngine;
namespace GDSKit
{
    public sealed class building_secondary_turret
    {
        #region 基础结构
		/// <summary>
		/// Read from column 0 and used as the dictionary key, so it must be unique across rows.
		/// </summary>
		public int secondary_turret_lv;
		public int wall_health;
		public int increase_tower_range;
		public int descrease_tower_attack_speed;
		public int increase_tower_attack;
		#endregion 

		#region 静态接口
	    private static Dictionary<string, building_secondary_turret> _dict_ = new Dictionary<string, building_secondary_turret>();
        /// <summary>
        /// Not reset anywhere here, so the table can be loaded only once per process.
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
                building_secondary_turret info = CreateInstance(arr);
                string key = info.GetKeyInDict();
                _dict_.Add(key, info);
            }

            _isInited_ = true;
        }

        /// <summary>
        /// Columns: 0 level, 1 wall_health, 2 increase_tower_range, 3 descrease_tower_attack_speed,
        /// 4 increase_tower_attack. A row with fewer than five cells throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static building_secondary_turret CreateInstance(string[] objArr)
        {
            building_secondary_turret info = new building_secondary_turret
            {
                secondary_turret_lv = CSVParser.GetAsInt(objArr[0]),
                wall_health = CSVParser.GetAsInt(objArr[1]),
                increase_tower_range = CSVParser.GetAsInt(objArr[2]),
                descrease_tower_attack_speed = CSVParser.GetAsInt(objArr[3]),
                increase_tower_attack = CSVParser.GetAsInt(objArr[4]),
            };

            return info;
        }

        #region 查询相关api

        /// <summary>
        /// 作为在字典中的key
        /// </summary>
        private string GetKeyInDict()
        {
            string key = secondary_turret_lv.ToString();
            return key;
        }

        public delegate bool building_secondary_turretFilter(building_secondary_turret obj);
        public static List<building_secondary_turret> Find(building_secondary_turretFilter filter)
        {
            // The result is empty, never null, when no entry passes.
            List<building_secondary_turret> retList = new List<building_secondary_turret>();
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

        public static bool HasInstance(int secondary_turret_lv)
        {
			string key = secondary_turret_lv.ToString();
			return _dict_.ContainsKey(key);
        }

        public static void AddInstance(building_secondary_turret obj)
        {
            string key = obj.GetKeyInDict();
            // Checking first turns a duplicate into a logged warning instead of the exception
            // Dictionary.Add would raise.
            if(_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为building_secondary_turret的GDS文件中已经存在: " + key);
                return;
            }
            _dict_.Add(key, obj);
        }

        public static building_secondary_turret GetInstance(int secondary_turret_lv)
        {
            if (!_isInited_)
            {
                // Null only when Initialize has not completed.
                return null;
            }
            string key = secondary_turret_lv.ToString();
            building_secondary_turret info = null;
            // A miss throws System.Exception whose message includes the table name and key.
            if (!_dict_.TryGetValue(key, out info))
            {
                throw new System.Exception("在名为building_secondary_turret的GDS文件中没有发现key : " + key);
            }
            return info;
        }

        public static int GetCount()
        {
            // Includes AddInstance entries, so it can exceed the number of loaded rows.
            return _dict_.Count;
        }
        #endregion

        #endregion
    }
}
