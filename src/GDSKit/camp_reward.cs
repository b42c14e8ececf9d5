/*
 * Loads camp_reward rows from pre-split CSV records into a static table keyed by camp_id as text.
 * Each row's second column is expanded into an array of reward entries, each holding a type, a
 * name and a quantity. Initialize fills the table once, and AddInstance adds rows individually.
 * GetInstance, HasInstance, Find and GetCount read the table, and GetInstance yields null until
 * Initialize finishes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
    public sealed class camp_reward {
        public int camp_id;
        public composed_camp_reward_content[] camp_reward_content;
        static Dictionary<string, camp_reward> _dict_ = new Dictionary<string, camp_reward>();
        static bool _isInited_ = false;
        public static void Initialize(List<string[]> data) {
            // A second call returns at once, so any later data list is ignored even if it differs.
            if (_isInited_) {
                return;
            }
            foreach(string[] arr in data) {
                camp_reward obj = CreateInstance(arr);
                string key = obj.GetKeyInDict();
                _dict_.Add(key, obj);
            }
            _isInited_ = true;
        }
        private static camp_reward CreateInstance(string[] objArr) {
            camp_reward __data = new camp_reward();
            __data.camp_id = (CSVParser.GetAsInt(objArr[0])) ;
            // Column 1 is split into element strings. For each element, parts[0] is reward_type,
            // parts[1] reward_name and parts[2] reward_quantity, so an element with fewer than
            // three parts throws IndexOutOfRangeException.
            string[] camp_reward_content_struct_array = CSVParser.GetAsStructArray(objArr[1]) ;
            __data.camp_reward_content = new composed_camp_reward_content[camp_reward_content_struct_array.Length] ;
            for (int i = 0; i < camp_reward_content_struct_array.Length; i++) {
                composed_camp_reward_content camp_reward_content_ele = new composed_camp_reward_content() ;
                string[] parts = CSVParser.GetAsMetaArray(camp_reward_content_struct_array[i]) ;
                camp_reward_content_ele.reward_type = CSVParser.GetAsInt(parts[0]) ;
                // Interning lets equal reward names across rows share one string instance.
                camp_reward_content_ele.reward_name = string.Intern(CSVParser.GetAsString(parts[1])) ;
                camp_reward_content_ele.reward_quantity = CSVParser.GetAsInt(parts[2]) ;
                __data.camp_reward_content[i] = camp_reward_content_ele ;
            }
            return __data;
        }
        string GetKeyInDict() {
            return (this.camp_id) .ToString() ;
        }
        public delegate bool camp_rewardFilter(camp_reward obj) ;
        public static List<camp_reward> Find(camp_rewardFilter filter) {
            List<camp_reward> ret_list = new List<camp_reward>();
            foreach(KeyValuePair<string, camp_reward> pair in _dict_) {
                if (filter(pair.Value)) {
                    ret_list.Add(pair.Value);
                }
            }
            return ret_list;
        }
        public static bool HasInstance(int camp_id) {
            string key = (camp_id) .ToString() ;
            return _dict_.ContainsKey(key);
        }
        public static void AddInstance(camp_reward obj) {
            string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key)) {
                
                Debug.LogWarning("在名为camp_reward的GDS文件中已经存在: " + key);
                return ;
                
            }
            _dict_.Add(key, obj);
        }
        ///<summary>
        ///无副作用。参数所指定的键应当存在。
        ///</summary>
        public static camp_reward GetInstance(int camp_id) {
            if (!_isInited_) {
                return null;
            }
            // The int is formatted the same way as in GetKeyInDict: 12 becomes "12", so keys from
            // both paths match.
            string key = (camp_id) .ToString() ;
            camp_reward obj = null;
            if (!_dict_.TryGetValue(key, out obj)) {
                throw new Exception("在名为camp_reward的GDS文件中没有发现key : " + key);
            }
            return obj;
        }
        public static int GetCount() {
            return _dict_.Count;
        }
        /// <summary>
        /// Holds one reward entry parsed from column 1.
        /// </summary>
        public class composed_camp_reward_content {
            public int reward_type;
            
            public string reward_name;
            
            public int reward_quantity;
            
        }
    }
}
