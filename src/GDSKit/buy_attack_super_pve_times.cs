/*
 * Maps a purchase id to its gold cost, loading rows into a static dictionary keyed by the id as
 * text. Initialize builds each entry through CreateInstance and stores it once. AddInstance,
 * HasInstance, GetInstance, Find and GetCount all share the dictionary, and GetInstance needs
 * Initialize to have finished first.
 */
using System.Collections.Generic;
using UnityEngine;
namespace GDSKit
{
    public sealed class buy_attack_super_pve_times
    {
        #region 基础结构
		/// <summary>
		/// Read from column 0 and used as the dictionary key, so each id appears once.
		/// </summary>
		public int buy_attack_super_pve_times_id;
		/// <summary>
		/// Column 1, read as an int.
		/// </summary>
		public int need_gold;
		#endregion 

		#region 静态接口
	    private static Dictionary<string, buy_attack_super_pve_times> _dict_ = new Dictionary<string, buy_attack_super_pve_times>();
        private static bool _isInited_ = false;
        public static void Initialize(List<string[]> data)
        {
            // Makes the load one-shot; a later call with new rows changes nothing.
            if (_isInited_)
            {
                return;
            }

            foreach (string[] arr in data)
            {
                buy_attack_super_pve_times info = CreateInstance(arr);
                string key = info.GetKeyInDict();
                // A repeated id throws here and leaves _isInited_ false.
                _dict_.Add(key, info);
            }

            _isInited_ = true;
        }

        private static buy_attack_super_pve_times CreateInstance(string[] objArr)
        {
            buy_attack_super_pve_times info = new buy_attack_super_pve_times
            {
                buy_attack_super_pve_times_id = CSVParser.GetAsInt(objArr[0]),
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
            // Id 4 is stored as "4"; HasInstance and GetInstance use the same conversion.
            string key = buy_attack_super_pve_times_id.ToString();
            return key;
        }

        public delegate bool buy_attack_super_pve_timesFilter(buy_attack_super_pve_times obj);
        public static List<buy_attack_super_pve_times> Find(buy_attack_super_pve_timesFilter filter)
        {
            List<buy_attack_super_pve_times> retList = new List<buy_attack_super_pve_times>();
            var ie = _dict_.GetEnumerator();
            while (ie.MoveNext())
            {
                // Entries come in dictionary order, so sort the result if order matters.
                if (filter(ie.Current.Value))
                {
                    retList.Add(ie.Current.Value);
                }
            }
            return retList;
        }

        #endregion

        #region 增删改查相关api

        public static bool HasInstance(int buy_attack_super_pve_times_id)
        {
			string key = buy_attack_super_pve_times_id.ToString();
			return _dict_.ContainsKey(key);
        }

        public static void AddInstance(buy_attack_super_pve_times obj)
        {
            string key = obj.GetKeyInDict();
            // An id that already exists only produces a warning.
            if(_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为buy_attack_super_pve_times的GDS文件中已经存在: " + key);
                return;
            }
            _dict_.Add(key, obj);
        }

        public static buy_attack_super_pve_times GetInstance(int buy_attack_super_pve_times_id)
        {
            // Until Initialize has completed, this returns null.
            if (!_isInited_)
            {
                return null;
            }
            string key = buy_attack_super_pve_times_id.ToString();
            buy_attack_super_pve_times info = null;
            // An id without an entry throws System.Exception, so HasInstance is the non-throwing
            // check.
            if (!_dict_.TryGetValue(key, out info))
            {
                throw new System.Exception("在名为buy_attack_super_pve_times的GDS文件中没有发现key : " + key);
            }
            return info;
        }

        public static int GetCount()
        {
            // The number of ids held.
            return _dict_.Count;
        }
        #endregion

        #endregion
    }
}
