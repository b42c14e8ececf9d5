/*
 * Loads capital_war_fortress rows from pre-split CSV records into a static table keyed by
 * country_war_building as text. Each row carries an occupy count, a buff id and an interned icon
 * string. Initialize fills the table once, and AddInstance adds single rows. HasInstance,
 * GetInstance, Find and GetCount read the table, and GetInstance returns null while Initialize has
 * not yet run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
    public sealed class capital_war_fortress {
        public int country_war_building;
        public int country_war_occupy_times;
        public int building_buff_id;
        public string buff_icon;
        /// <summary>
        /// The table is shared by every caller in the process, and no member here removes rows.
        /// </summary>
        static Dictionary<string, capital_war_fortress> _dict_ = new Dictionary<string, capital_war_fortress>();
        static bool _isInited_ = false;
        public static void Initialize(List<string[]> data) {
            if (_isInited_) {
                return;
            }
            foreach(string[] arr in data) {
                capital_war_fortress obj = CreateInstance(arr);
                string key = obj.GetKeyInDict();
                // If AddInstance ran before Initialize with a key that the data also contains,
                // this Add throws.
                _dict_.Add(key, obj);
            }
            _isInited_ = true;
        }
        private static capital_war_fortress CreateInstance(string[] objArr) {
            capital_war_fortress __data = new capital_war_fortress();
            __data.country_war_building = (CSVParser.GetAsInt(objArr[0])) ;
            __data.country_war_occupy_times = (CSVParser.GetAsInt(objArr[1])) ;
            __data.building_buff_id = (CSVParser.GetAsInt(objArr[2])) ;
            // Interning makes equal icon strings from different rows one shared instance.
            __data.buff_icon = string.Intern(CSVParser.GetAsString(objArr[3])) ;
            return __data;
        }
        string GetKeyInDict() {
            return (this.country_war_building) .ToString() ;
        }
        public delegate bool capital_war_fortressFilter(capital_war_fortress obj) ;
        public static List<capital_war_fortress> Find(capital_war_fortressFilter filter) {
            List<capital_war_fortress> ret_list = new List<capital_war_fortress>();
            foreach(KeyValuePair<string, capital_war_fortress> pair in _dict_) {
                if (filter(pair.Value)) {
                    ret_list.Add(pair.Value);
                }
            }
            return ret_list;
        }
        public static bool HasInstance(int country_war_building) {
            // The int key is converted as in GetKeyInDict, so 7 checks "7".
            string key = (country_war_building) .ToString() ;
            return _dict_.ContainsKey(key);
        }
        public static void AddInstance(capital_war_fortress obj) {
            string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key)) {
                
                Debug.LogWarning("在名为capital_war_fortress的GDS文件中已经存在: " + key);
                return ;
                
            }
            _dict_.Add(key, obj);
        }
        ///<summary>
        ///无副作用。参数所指定的键应当存在。
        ///</summary>
        public static capital_war_fortress GetInstance(int country_war_building) {
            // Null is returned until loading has happened; after that, a missing key throws.
            if (!_isInited_) {
                return null;
            }
            string key = (country_war_building) .ToString() ;
            capital_war_fortress obj = null;
            if (!_dict_.TryGetValue(key, out obj)) {
                throw new Exception("在名为capital_war_fortress的GDS文件中没有发现key : " + key);
            }
            return obj;
        }
        public static int GetCount() {
            // Includes rows added through AddInstance.
            return _dict_.Count;
        }
    }
}
