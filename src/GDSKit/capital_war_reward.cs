/*
 * Loads capital_war_reward rows from pre-split CSV records into a static table keyed directly by
 * the reward_id string rather than by a number. Each row also holds a rank range and an array of
 * reward entries parsed from column 3. Initialize fills the table once, and AddInstance adds rows
 * individually. HasInstance, GetInstance, Find and GetCount read the table, with GetInstance
 * giving null until Initialize completes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
    public sealed class capital_war_reward {
        public string reward_id;
        public int start_rank;
        public int end_rank;
        public composed_rewards[] rewards;
        static Dictionary<string, capital_war_reward> _dict_ = new Dictionary<string, capital_war_reward>();
        static bool _isInited_ = false;
        public static void Initialize(List<string[]> data) {
            if (_isInited_) {
                return;
            }
            foreach(string[] arr in data) {
                capital_war_reward obj = CreateInstance(arr);
                string key = obj.GetKeyInDict();
                _dict_.Add(key, obj);
            }
            _isInited_ = true;
        }
        private static capital_war_reward CreateInstance(string[] objArr) {
            capital_war_reward __data = new capital_war_reward();
            // The key column is interned. Because it is already a string, the ToString call in
            // GetKeyInDict returns it unchanged.
            __data.reward_id = string.Intern(CSVParser.GetAsString(objArr[0])) ;
            __data.start_rank = (CSVParser.GetAsInt(objArr[1])) ;
            // start_rank and end_rank are stored as read, and nothing here checks that start does
            // not exceed end.
            __data.end_rank = (CSVParser.GetAsInt(objArr[2])) ;
            // Each element of column 3 splits into parts: parts[0] is the type as an int, parts[1]
            // the id kept as an interned string, and parts[2] the number as an int.
            string[] rewards_struct_array = CSVParser.GetAsStructArray(objArr[3]) ;
            __data.rewards = new composed_rewards[rewards_struct_array.Length] ;
            for (int i = 0; i < rewards_struct_array.Length; i++) {
                composed_rewards rewards_ele = new composed_rewards() ;
                string[] parts = CSVParser.GetAsMetaArray(rewards_struct_array[i]) ;
                rewards_ele.type = CSVParser.GetAsInt(parts[0]) ;
                rewards_ele.id = string.Intern(CSVParser.GetAsString(parts[1])) ;
                rewards_ele.number = CSVParser.GetAsInt(parts[2]) ;
                __data.rewards[i] = rewards_ele ;
            }
            return __data;
        }
        string GetKeyInDict() {
            return (this.reward_id) .ToString() ;
        }
        public delegate bool capital_war_rewardFilter(capital_war_reward obj) ;
        public static List<capital_war_reward> Find(capital_war_rewardFilter filter) {
            List<capital_war_reward> ret_list = new List<capital_war_reward>();
            foreach(KeyValuePair<string, capital_war_reward> pair in _dict_) {
                if (filter(pair.Value)) {
                    ret_list.Add(pair.Value);
                }
            }
            return ret_list;
        }
        public static bool HasInstance(string reward_id) {
            // A null argument throws NullReferenceException at ToString before the lookup.
            // Matching uses the dictionary's default ordinal, case-sensitive string comparison.
            string key = (reward_id) .ToString() ;
            return _dict_.ContainsKey(key);
        }
        public static void AddInstance(capital_war_reward obj) {
            string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key)) {
                
                Debug.LogWarning("在名为capital_war_reward的GDS文件中已经存在: " + key);
                return ;
                
            }
            _dict_.Add(key, obj);
        }
        ///<summary>
        ///无副作用。参数所指定的键应当存在。
        ///</summary>
        public static capital_war_reward GetInstance(string reward_id) {
            if (!_isInited_) {
                return null;
            }
            string key = (reward_id) .ToString() ;
            capital_war_reward obj = null;
            // An unmatched id after loading throws here, and keys that differ only in case do not
            // match.
            if (!_dict_.TryGetValue(key, out obj)) {
                throw new Exception("在名为capital_war_reward的GDS文件中没有发现key : " + key);
            }
            return obj;
        }
        public static int GetCount() {
            return _dict_.Count;
        }
        /// <summary>
        /// Holds one reward entry: id is text, while type and number are ints.
        /// </summary>
        public class composed_rewards {
            public int type;
            
            public string id;
            
            public int number;
            
        }
    }
}
