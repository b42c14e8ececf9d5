/*
 * Stores capital_occupy_time rows, parsed from pre-split CSV records, in a static table keyed by
 * the id column as text. Each row also holds three ints: a start, an end and a required occupy
 * time. The code enforces no relation between them. Initialize loads the table once, and
 * AddInstance adds rows. HasInstance, GetInstance, Find and GetCount read the table, with
 * GetInstance returning null before Initialize.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
    public sealed class capital_occupy_time {
        public int id;
        public int capital_war_time_start;
        public int capital_war_time_end;
        public int need_occupy_time;
        static Dictionary<string, capital_occupy_time> _dict_ = new Dictionary<string, capital_occupy_time>();
        static bool _isInited_ = false;
        public static void Initialize(List<string[]> data) {
            // Repeat calls do nothing, and no member here clears the table or the flag.
            if (_isInited_) {
                return;
            }
            foreach(string[] arr in data) {
                capital_occupy_time obj = CreateInstance(arr);
                string key = obj.GetKeyInDict();
                _dict_.Add(key, obj);
            }
            _isInited_ = true;
        }
        private static capital_occupy_time CreateInstance(string[] objArr) {
            capital_occupy_time __data = new capital_occupy_time();
            __data.id = (CSVParser.GetAsInt(objArr[0])) ;
            // Columns 1 to 3 are read as ints in the order start, end, required time.
            __data.capital_war_time_start = (CSVParser.GetAsInt(objArr[1])) ;
            __data.capital_war_time_end = (CSVParser.GetAsInt(objArr[2])) ;
            __data.need_occupy_time = (CSVParser.GetAsInt(objArr[3])) ;
            return __data;
        }
        string GetKeyInDict() {
            return (this.id) .ToString() ;
        }
        public delegate bool capital_occupy_timeFilter(capital_occupy_time obj) ;
        public static List<capital_occupy_time> Find(capital_occupy_timeFilter filter) {
            List<capital_occupy_time> ret_list = new List<capital_occupy_time>();
            // Rows come back in dictionary enumeration order, not sorted by id, so sort the result
            // if order matters.
            foreach(KeyValuePair<string, capital_occupy_time> pair in _dict_) {
                if (filter(pair.Value)) {
                    ret_list.Add(pair.Value);
                }
            }
            return ret_list;
        }
        public static bool HasInstance(int id) {
            string key = (id) .ToString() ;
            return _dict_.ContainsKey(key);
        }
        public static void AddInstance(capital_occupy_time obj) {
            string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key)) {
                
                // A clashing id is reported with a warning, and the new object is discarded.
                Debug.LogWarning("在名为capital_occupy_time的GDS文件中已经存在: " + key);
                return ;
                
            }
            _dict_.Add(key, obj);
        }
        ///<summary>
        ///无副作用。参数所指定的键应当存在。
        ///</summary>
        public static capital_occupy_time GetInstance(int id) {
            if (!_isInited_) {
                return null;
            }
            string key = (id) .ToString() ;
            capital_occupy_time obj = null;
            // After loading, an unknown id throws instead of returning null.
            if (!_dict_.TryGetValue(key, out obj)) {
                throw new Exception("在名为capital_occupy_time的GDS文件中没有发现key : " + key);
            }
            return obj;
        }
        public static int GetCount() {
            return _dict_.Count;
        }
    }
}
