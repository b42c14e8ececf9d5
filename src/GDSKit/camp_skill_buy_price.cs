/*
 * Keeps a static table of price rows parsed from pre-split CSV records, each giving a buy count
 * and its price and keyed by that count as text. Initialize loads the table once, and AddInstance
 * adds single rows. HasInstance, GetInstance, Find and GetCount read the table, and GetInstance
 * returns null until Initialize has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
    public sealed class camp_skill_buy_price {
        public int buy_times;
        public int buy_price;
        static Dictionary<string, camp_skill_buy_price> _dict_ = new Dictionary<string, camp_skill_buy_price>();
        static bool _isInited_ = false;
        public static void Initialize(List<string[]> data) {
            if (_isInited_) {
                return;
            }
            foreach(string[] arr in data) {
                camp_skill_buy_price obj = CreateInstance(arr);
                string key = obj.GetKeyInDict();
                // A buy_times value seen twice throws from Dictionary.Add and halts loading with
                // the flag still false.
                _dict_.Add(key, obj);
            }
            _isInited_ = true;
        }
        private static camp_skill_buy_price CreateInstance(string[] objArr) {
            camp_skill_buy_price __data = new camp_skill_buy_price();
            // Column 0 is the key and column 1 the price; any further columns are not read.
            __data.buy_times = (CSVParser.GetAsInt(objArr[0])) ;
            __data.buy_price = (CSVParser.GetAsInt(objArr[1])) ;
            return __data;
        }
        string GetKeyInDict() {
            return (this.buy_times) .ToString() ;
        }
        public delegate bool camp_skill_buy_priceFilter(camp_skill_buy_price obj) ;
        public static List<camp_skill_buy_price> Find(camp_skill_buy_priceFilter filter) {
            List<camp_skill_buy_price> ret_list = new List<camp_skill_buy_price>();
            foreach(KeyValuePair<string, camp_skill_buy_price> pair in _dict_) {
                if (filter(pair.Value)) {
                    ret_list.Add(pair.Value);
                }
            }
            return ret_list;
        }
        public static bool HasInstance(int buy_times) {
            // Converts the int exactly as GetKeyInDict does, so buy_times 2 checks key "2".
            string key = (buy_times) .ToString() ;
            return _dict_.ContainsKey(key);
        }
        public static void AddInstance(camp_skill_buy_price obj) {
            string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key)) {
                
                Debug.LogWarning("在名为camp_skill_buy_price的GDS文件中已经存在: " + key);
                return ;
                
            }
            _dict_.Add(key, obj);
        }
        ///<summary>
        ///无副作用。参数所指定的键应当存在。
        ///</summary>
        public static camp_skill_buy_price GetInstance(int buy_times) {
            // Null here means the table is not loaded yet, which differs from a missing key: a
            // missing key throws below.
            if (!_isInited_) {
                return null;
            }
            string key = (buy_times) .ToString() ;
            camp_skill_buy_price obj = null;
            if (!_dict_.TryGetValue(key, out obj)) {
                throw new Exception("在名为camp_skill_buy_price的GDS文件中没有发现key : " + key);
            }
            return obj;
        }
        public static int GetCount() {
            // Counts rows from both Initialize and AddInstance.
            return _dict_.Count;
        }
    }
}
