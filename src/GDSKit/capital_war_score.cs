/*
 * Keeps capital_war_score rows, parsed from pre-split CSV records, in a static table keyed by the
 * quest_type string. Each row pairs a count with a completion score. Initialize fills the table
 * once, and AddInstance adds rows one at a time. HasInstance, GetInstance, Find and GetCount read
 * the table, and GetInstance returns null before Initialize has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
    public sealed class capital_war_score {
        public string quest_type;
        public int count;
        public int complete_score;
        static Dictionary<string, capital_war_score> _dict_ = new Dictionary<string, capital_war_score>();
        static bool _isInited_ = false;
        public static void Initialize(List<string[]> data) {
            if (_isInited_) {
                return;
            }
            foreach(string[] arr in data) {
                capital_war_score obj = CreateInstance(arr);
                string key = obj.GetKeyInDict();
                // Two rows with the same quest_type make Dictionary.Add throw, which ends the load
                // with the flag unset.
                _dict_.Add(key, obj);
            }
            _isInited_ = true;
        }
        private static capital_war_score CreateInstance(string[] objArr) {
            capital_war_score __data = new capital_war_score();
            // Column 0 is the interned key, and columns 1 and 2 hold count and complete_score.
            __data.quest_type = string.Intern(CSVParser.GetAsString(objArr[0])) ;
            __data.count = (CSVParser.GetAsInt(objArr[1])) ;
            __data.complete_score = (CSVParser.GetAsInt(objArr[2])) ;
            return __data;
        }
        string GetKeyInDict() {
            return (this.quest_type) .ToString() ;
        }
        public delegate bool capital_war_scoreFilter(capital_war_score obj) ;
        public static List<capital_war_score> Find(capital_war_scoreFilter filter) {
            List<capital_war_score> ret_list = new List<capital_war_score>();
            foreach(KeyValuePair<string, capital_war_score> pair in _dict_) {
                if (filter(pair.Value)) {
                    ret_list.Add(pair.Value);
                }
            }
            return ret_list;
        }
        public static bool HasInstance(string quest_type) {
            // ToString on a string returns it unchanged, and a null quest_type throws
            // NullReferenceException here.
            string key = (quest_type) .ToString() ;
            return _dict_.ContainsKey(key);
        }
        public static void AddInstance(capital_war_score obj) {
            string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key)) {
                
                // On a clash the row stored first is kept, and the call only logs a warning.
                Debug.LogWarning("在名为capital_war_score的GDS文件中已经存在: " + key);
                return ;
                
            }
            _dict_.Add(key, obj);
        }
        ///<summary>
        ///无副作用。参数所指定的键应当存在。
        ///</summary>
        public static capital_war_score GetInstance(string quest_type) {
            if (!_isInited_) {
                return null;
            }
            // Lookup compares keys ordinally and is case-sensitive.
            string key = (quest_type) .ToString() ;
            capital_war_score obj = null;
            if (!_dict_.TryGetValue(key, out obj)) {
                throw new Exception("在名为capital_war_score的GDS文件中没有发现key : " + key);
            }
            return obj;
        }
        public static int GetCount() {
            // Returns the total of loaded and added rows.
            return _dict_.Count;
        }
    }
}
