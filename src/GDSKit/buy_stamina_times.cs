/*
 * Keeps a static lookup table of rows built from pre-split CSV records, each pairing a count with
 * a gold amount and keyed by that count written as text. Initialize fills the table once, and
 * AddInstance can add single rows. GetInstance, HasInstance, Find and GetCount read the table.
 * GetInstance answers only after Initialize has run, while the other readers see whatever the
 * table holds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
    public sealed class buy_stamina_times {
        public int stamina_times;
        public int need_gold;
        /// <summary>
        /// Keys are the int key column turned into text: stamina_times 3 is stored under "3", and
        /// every lookup converts its int the same way.
        /// </summary>
        static Dictionary<string, buy_stamina_times> _dict_ = new Dictionary<string, buy_stamina_times>();
        static bool _isInited_ = false;
        public static void Initialize(List<string[]> data) {
            if (_isInited_) {
                return;
            }
            foreach(string[] arr in data) {
                buy_stamina_times obj = CreateInstance(arr);
                string key = obj.GetKeyInDict();
                // Dictionary.Add throws on a repeated key, which stops the loop before the flag is
                // set. A row that AddInstance stored earlier under the same key collides here too.
                _dict_.Add(key, obj);
            }
            _isInited_ = true;
        }
        private static buy_stamina_times CreateInstance(string[] objArr) {
            buy_stamina_times __data = new buy_stamina_times();
            // Columns are read by position: index 0 is the key and index 1 the gold amount.
            __data.stamina_times = (CSVParser.GetAsInt(objArr[0])) ;
            __data.need_gold = (CSVParser.GetAsInt(objArr[1])) ;
            return __data;
        }
        string GetKeyInDict() {
            return (this.stamina_times) .ToString() ;
        }
        public delegate bool buy_stamina_timesFilter(buy_stamina_times obj) ;
        public static List<buy_stamina_times> Find(buy_stamina_timesFilter filter) {
            List<buy_stamina_times> ret_list = new List<buy_stamina_times>();
            foreach(KeyValuePair<string, buy_stamina_times> pair in _dict_) {
                if (filter(pair.Value)) {
                    ret_list.Add(pair.Value);
                }
            }
            return ret_list;
        }
        public static bool HasInstance(int stamina_times) {
            string key = (stamina_times) .ToString() ;
            return _dict_.ContainsKey(key);
        }
        public static void AddInstance(buy_stamina_times obj) {
            string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key)) {
                
                // On a duplicate key the existing row stays and the new object is dropped.
                Debug.LogWarning("在名为buy_stamina_times的GDS文件中已经存在: " + key);
                return ;
                
            }
            _dict_.Add(key, obj);
        }
        ///<summary>
        ///无副作用。参数所指定的键应当存在。
        ///</summary>
        public static buy_stamina_times GetInstance(int stamina_times) {
            // Before Initialize this returns null, even if AddInstance already stored the key.
            if (!_isInited_) {
                return null;
            }
            string key = (stamina_times) .ToString() ;
            buy_stamina_times obj = null;
            if (!_dict_.TryGetValue(key, out obj)) {
                throw new Exception("在名为buy_stamina_times的GDS文件中没有发现key : " + key);
            }
            return obj;
        }
        public static int GetCount() {
            return _dict_.Count;
        }
    }
}
