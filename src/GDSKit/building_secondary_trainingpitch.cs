/*
 * Keeps training pitch level rows, each with a troop capacity and a training speed, in a static
 * dictionary keyed by the level as text. Initialize parses the rows once through CreateInstance.
 * Later lookups and AddInstance insertions go through the same dictionary, and GetInstance stays
 * null until loading has finished.
 */
using System.Collections.Generic;
using UnityEngine;
namespace GDSKit
{
    public sealed class building_secondary_trainingpitch
    {
        #region 基础结构
		public int secondary_trainingpitch_lv;
		public int troop_capacity;
		public int train_speed;
		#endregion 

		#region 静态接口
	    private static Dictionary<string, building_secondary_trainingpitch> _dict_ = new Dictionary<string, building_secondary_trainingpitch>();
        /// <summary>
        /// Guards against double loading; without it, reloading the same rows would throw on the
        /// first duplicate key.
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
                building_secondary_trainingpitch info = CreateInstance(arr);
                string key = info.GetKeyInDict();
                // Duplicate levels in the data throw here, unlike AddInstance, which only warns.
                _dict_.Add(key, info);
            }

            _isInited_ = true;
        }

        /// <summary>
        /// Column 0 is the level, 1 the troop capacity and 2 the training speed. A shorter row
        /// throws IndexOutOfRangeException.
        /// </summary>
        private static building_secondary_trainingpitch CreateInstance(string[] objArr)
        {
            building_secondary_trainingpitch info = new building_secondary_trainingpitch
            {
                secondary_trainingpitch_lv = CSVParser.GetAsInt(objArr[0]),
                troop_capacity = CSVParser.GetAsInt(objArr[1]),
                train_speed = CSVParser.GetAsInt(objArr[2]),
            };

            return info;
        }

        #region 查询相关api

        /// <summary>
        /// 作为在字典中的key
        /// </summary>
        private string GetKeyInDict()
        {
            // The key comes from the parsed int, not the raw cell text, so it matches the keys
            // built in HasInstance and GetInstance.
            string key = secondary_trainingpitch_lv.ToString();
            return key;
        }

        public delegate bool building_secondary_trainingpitchFilter(building_secondary_trainingpitch obj);
        public static List<building_secondary_trainingpitch> Find(building_secondary_trainingpitchFilter filter)
        {
            List<building_secondary_trainingpitch> retList = new List<building_secondary_trainingpitch>();
            var ie = _dict_.GetEnumerator();
            while (ie.MoveNext())
            {
                // Each entry is tested once. Matches are the same objects held in the dictionary,
                // so changing them changes what later lookups return.
                if (filter(ie.Current.Value))
                {
                    retList.Add(ie.Current.Value);
                }
            }
            return retList;
        }

        #endregion

        #region 增删改查相关api

        public static bool HasInstance(int secondary_trainingpitch_lv)
        {
			string key = secondary_trainingpitch_lv.ToString();
			return _dict_.ContainsKey(key);
        }

        public static void AddInstance(building_secondary_trainingpitch obj)
        {
            string key = obj.GetKeyInDict();
            if(_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为building_secondary_trainingpitch的GDS文件中已经存在: " + key);
                return;
            }
            _dict_.Add(key, obj);
        }

        public static building_secondary_trainingpitch GetInstance(int secondary_trainingpitch_lv)
        {
            // Loading must be complete; otherwise this returns null rather than throwing.
            if (!_isInited_)
            {
                return null;
            }
            string key = secondary_trainingpitch_lv.ToString();
            building_secondary_trainingpitch info = null;
            // Once loaded, an unknown level throws System.Exception naming the key.
            if (!_dict_.TryGetValue(key, out info))
            {
                throw new System.Exception("在名为building_secondary_trainingpitch的GDS文件中没有发现key : " + key);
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
