/*
 * Builds a static table of camp_leadership rows from pre-split CSV records, keyed by the
 * leader_name column as text. CreateInstance reads twelve columns by position and expands two of
 * them into nested data: column 3 becomes an array of buff pairs and column 10 a list of ints.
 * Initialize runs once and fills the table, and AddInstance adds rows one at a time. GetInstance,
 * HasInstance, Find and GetCount read the table, and GetInstance returns null until Initialize has
 * completed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
    public sealed class camp_leadership {
        public int leader_name;
        public string leader_icon;
        public int leader_order;
        public composed_leadership_skill_buff[] leadership_skill_buff;
        public int camp_appoint;
        public int camp_notice;
        public int camp_mail;
        public int camp_banchat;
        public int camp_fortressmodel;
        public int camp_specialchat;
        public int capital_skill;
        /// <summary>
        /// The list is created inline, so it exists before CreateInstance appends to it. A row
        /// whose column 10 yields no elements keeps an empty list.
        /// </summary>
        public List<int> camp_skill = new List<int>();
        static Dictionary<string, camp_leadership> _dict_ = new Dictionary<string, camp_leadership>();
        static bool _isInited_ = false;
        public static void Initialize(List<string[]> data) {
            if (_isInited_) {
                return;
            }
            foreach(string[] arr in data) {
                camp_leadership obj = CreateInstance(arr);
                string key = obj.GetKeyInDict();
                // A repeated leader_name makes Dictionary.Add throw and leaves _isInited_ false.
                // The same happens if AddInstance stored that key beforehand.
                _dict_.Add(key, obj);
            }
            _isInited_ = true;
        }
        private static camp_leadership CreateInstance(string[] objArr) {
            camp_leadership __data = new camp_leadership();
            __data.leader_name = (CSVParser.GetAsInt(objArr[0])) ;
            // string.Intern makes rows with equal icon text share one string instance.
            __data.leader_icon = string.Intern(CSVParser.GetAsString(objArr[1])) ;
            __data.leader_order = (CSVParser.GetAsInt(objArr[2])) ;
            // Column 3 is split into element strings, and each element into parts: parts[0] is
            // buff_type and parts[1] is buff_id. The array length equals the element count.
            string[] leadership_skill_buff_struct_array = CSVParser.GetAsStructArray(objArr[3]) ;
            __data.leadership_skill_buff = new composed_leadership_skill_buff[leadership_skill_buff_struct_array.Length] ;
            for (int i = 0; i < leadership_skill_buff_struct_array.Length; i++) {
                composed_leadership_skill_buff leadership_skill_buff_ele = new composed_leadership_skill_buff() ;
                string[] parts = CSVParser.GetAsMetaArray(leadership_skill_buff_struct_array[i]) ;
                leadership_skill_buff_ele.buff_type = CSVParser.GetAsInt(parts[0]) ;
                leadership_skill_buff_ele.buff_id = CSVParser.GetAsInt(parts[1]) ;
                __data.leadership_skill_buff[i] = leadership_skill_buff_ele ;
            }
            __data.camp_appoint = (CSVParser.GetAsInt(objArr[4])) ;
            __data.camp_notice = (CSVParser.GetAsInt(objArr[5])) ;
            __data.camp_mail = (CSVParser.GetAsInt(objArr[6])) ;
            __data.camp_banchat = (CSVParser.GetAsInt(objArr[7])) ;
            __data.camp_fortressmodel = (CSVParser.GetAsInt(objArr[8])) ;
            __data.camp_specialchat = (CSVParser.GetAsInt(objArr[9])) ;
            // Column 10 holds plain ints, and each meta element is parsed and appended in order.
            string[] camp_skill_meta_array = CSVParser.GetAsMetaArray(objArr[10]) ;
            for (int i = 0; i < camp_skill_meta_array.Length; i++) {
                string camp_skill_element = camp_skill_meta_array[i] ;
                __data.camp_skill.Add((CSVParser.GetAsInt(camp_skill_element))) ;
            }
            // capital_skill comes from the last column, index 11, after camp_skill, so field order
            // and column order differ here.
            __data.capital_skill = (CSVParser.GetAsInt(objArr[11])) ;
            return __data;
        }
        string GetKeyInDict() {
            return (this.leader_name) .ToString() ;
        }
        public delegate bool camp_leadershipFilter(camp_leadership obj) ;
        /// <summary>
        /// Returns a new list of every row the filter accepts, in dictionary enumeration order. The
        /// list is empty when no row matches.
        /// </summary>
        public static List<camp_leadership> Find(camp_leadershipFilter filter) {
            List<camp_leadership> ret_list = new List<camp_leadership>();
            foreach(KeyValuePair<string, camp_leadership> pair in _dict_) {
                if (filter(pair.Value)) {
                    ret_list.Add(pair.Value);
                }
            }
            return ret_list;
        }
        public static bool HasInstance(int leader_name) {
            string key = (leader_name) .ToString() ;
            return _dict_.ContainsKey(key);
        }
        public static void AddInstance(camp_leadership obj) {
            string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key)) {
                
                Debug.LogWarning("在名为camp_leadership的GDS文件中已经存在: " + key);
                return ;
                
            }
            _dict_.Add(key, obj);
        }
        ///<summary>
        ///无副作用。参数所指定的键应当存在。
        ///</summary>
        public static camp_leadership GetInstance(int leader_name) {
            if (!_isInited_) {
                return null;
            }
            string key = (leader_name) .ToString() ;
            camp_leadership obj = null;
            // After initialization an unknown key throws rather than returning null, so call
            // HasInstance first when the key may be absent.
            if (!_dict_.TryGetValue(key, out obj)) {
                throw new Exception("在名为camp_leadership的GDS文件中没有发现key : " + key);
            }
            return obj;
        }
        public static int GetCount() {
            return _dict_.Count;
        }
        public class composed_leadership_skill_buff {
            public int buff_type;
            
            public int buff_id;
            
        }
    }
}
