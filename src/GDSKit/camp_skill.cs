/*
 * Loads camp_skill rows from pre-split CSV records into a static table keyed by camp_skill_name as
 * text. Columns 3 and 5 are each expanded into arrays of buff pairs. The two arrays share a layout
 * but use separate nested types, camp_skill_buff and kingdom_skill_buff. Initialize fills the
 * table once, and AddInstance adds rows individually. GetInstance, HasInstance, Find and GetCount
 * read the table, and GetInstance returns null until Initialize has finished.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
    public sealed class camp_skill {
        public int camp_skill_name;
        public string camp_skill_icon;
        public int camp_skill_order;
        public composed_camp_skill_buff[] camp_skill_buff;
        public int camp_skill_duration;
        public composed_kingdom_skill_buff[] kingdom_skill_buff;
        static Dictionary<string, camp_skill> _dict_ = new Dictionary<string, camp_skill>();
        /// <summary>
        /// The flag is set only after every row in the data list is added. An exception mid-load
        /// leaves it false while the earlier rows remain in the table.
        /// </summary>
        static bool _isInited_ = false;
        public static void Initialize(List<string[]> data) {
            if (_isInited_) {
                return;
            }
            foreach(string[] arr in data) {
                camp_skill obj = CreateInstance(arr);
                string key = obj.GetKeyInDict();
                _dict_.Add(key, obj);
            }
            _isInited_ = true;
        }
        private static camp_skill CreateInstance(string[] objArr) {
            camp_skill __data = new camp_skill();
            __data.camp_skill_name = (CSVParser.GetAsInt(objArr[0])) ;
            __data.camp_skill_icon = string.Intern(CSVParser.GetAsString(objArr[1])) ;
            __data.camp_skill_order = (CSVParser.GetAsInt(objArr[2])) ;
            // Column 3 becomes one composed_camp_skill_buff per element, with parts[0] as
            // buff_type and parts[1] as buff_id.
            string[] camp_skill_buff_struct_array = CSVParser.GetAsStructArray(objArr[3]) ;
            __data.camp_skill_buff = new composed_camp_skill_buff[camp_skill_buff_struct_array.Length] ;
            for (int i = 0; i < camp_skill_buff_struct_array.Length; i++) {
                composed_camp_skill_buff camp_skill_buff_ele = new composed_camp_skill_buff() ;
                string[] parts = CSVParser.GetAsMetaArray(camp_skill_buff_struct_array[i]) ;
                camp_skill_buff_ele.buff_type = CSVParser.GetAsInt(parts[0]) ;
                camp_skill_buff_ele.buff_id = CSVParser.GetAsInt(parts[1]) ;
                __data.camp_skill_buff[i] = camp_skill_buff_ele ;
            }
            __data.camp_skill_duration = (CSVParser.GetAsInt(objArr[4])) ;
            // Column 5 is parsed exactly like column 3 but into composed_kingdom_skill_buff
            // objects, so the two arrays are distinct even when their text is identical.
            string[] kingdom_skill_buff_struct_array = CSVParser.GetAsStructArray(objArr[5]) ;
            __data.kingdom_skill_buff = new composed_kingdom_skill_buff[kingdom_skill_buff_struct_array.Length] ;
            for (int i = 0; i < kingdom_skill_buff_struct_array.Length; i++) {
                composed_kingdom_skill_buff kingdom_skill_buff_ele = new composed_kingdom_skill_buff() ;
                string[] parts = CSVParser.GetAsMetaArray(kingdom_skill_buff_struct_array[i]) ;
                kingdom_skill_buff_ele.buff_type = CSVParser.GetAsInt(parts[0]) ;
                kingdom_skill_buff_ele.buff_id = CSVParser.GetAsInt(parts[1]) ;
                __data.kingdom_skill_buff[i] = kingdom_skill_buff_ele ;
            }
            return __data;
        }
        string GetKeyInDict() {
            return (this.camp_skill_name) .ToString() ;
        }
        public delegate bool camp_skillFilter(camp_skill obj) ;
        /// <summary>
        /// Scans every stored row, including rows from AddInstance, and returns a fresh list.
        /// Changing that list leaves the table unchanged, but the row objects themselves are
        /// shared.
        /// </summary>
        public static List<camp_skill> Find(camp_skillFilter filter) {
            List<camp_skill> ret_list = new List<camp_skill>();
            foreach(KeyValuePair<string, camp_skill> pair in _dict_) {
                if (filter(pair.Value)) {
                    ret_list.Add(pair.Value);
                }
            }
            return ret_list;
        }
        public static bool HasInstance(int camp_skill_name) {
            string key = (camp_skill_name) .ToString() ;
            return _dict_.ContainsKey(key);
        }
        public static void AddInstance(camp_skill obj) {
            string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key)) {
                
                // On a duplicate key the stored row wins and the call only logs a warning.
                Debug.LogWarning("在名为camp_skill的GDS文件中已经存在: " + key);
                return ;
                
            }
            _dict_.Add(key, obj);
        }
        ///<summary>
        ///无副作用。参数所指定的键应当存在。
        ///</summary>
        public static camp_skill GetInstance(int camp_skill_name) {
            if (!_isInited_) {
                return null;
            }
            string key = (camp_skill_name) .ToString() ;
            camp_skill obj = null;
            // After Initialize, a missing key throws a plain Exception that names the key.
            if (!_dict_.TryGetValue(key, out obj)) {
                throw new Exception("在名为camp_skill的GDS文件中没有发现key : " + key);
            }
            return obj;
        }
        public static int GetCount() {
            return _dict_.Count;
        }
        public class composed_camp_skill_buff {
            public int buff_type;
            
            public int buff_id;
            
        }
        /// <summary>
        /// Has the same shape as composed_camp_skill_buff but is a separate type, used for the
        /// kingdom array.
        /// </summary>
        public class composed_kingdom_skill_buff {
            public int buff_type;
            
            public int buff_id;
            
        }
    }
}
