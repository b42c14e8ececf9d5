/*
 * Loads chest rows from pre-split CSV records into a static table keyed by chest_content_id as
 * text. Each row holds an array of content entries parsed from column 1. Initialize fills the
 * table once, and AddInstance adds rows individually. HasInstance, GetInstance, Find and GetCount
 * read the table. GetInstance returns null until Initialize has completed and throws for a key it
 * cannot find.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
    public sealed class chest {
        public int chest_content_id;
        public composed_chest_content[] chest_content;
        static Dictionary<string, chest> _dict_ = new Dictionary<string, chest>();
        static bool _isInited_ = false;
        public static void Initialize(List<string[]> data) {
            if (_isInited_) {
                return;
            }
            foreach(string[] arr in data) {
                chest obj = CreateInstance(arr);
                string key = obj.GetKeyInDict();
                // If CreateInstance throws on a malformed row, the rows before it stay stored but
                // _isInited_ remains false.
                _dict_.Add(key, obj);
            }
            _isInited_ = true;
        }
        private static chest CreateInstance(string[] objArr) {
            chest __data = new chest();
            __data.chest_content_id = (CSVParser.GetAsInt(objArr[0])) ;
            // Column 1 splits into elements, and each element's parts are content_type at index 0,
            // content_name at 1 and content_quantity at 2. An element that yields fewer than three
            // parts throws IndexOutOfRangeException.
            string[] chest_content_struct_array = CSVParser.GetAsStructArray(objArr[1]) ;
            // The array is sized to the element count, so the loop below fills every slot.
            __data.chest_content = new composed_chest_content[chest_content_struct_array.Length] ;
            for (int i = 0; i < chest_content_struct_array.Length; i++) {
                composed_chest_content chest_content_ele = new composed_chest_content() ;
                string[] parts = CSVParser.GetAsMetaArray(chest_content_struct_array[i]) ;
                chest_content_ele.content_type = CSVParser.GetAsInt(parts[0]) ;
                chest_content_ele.content_name = string.Intern(CSVParser.GetAsString(parts[1])) ;
                chest_content_ele.content_quantity = CSVParser.GetAsInt(parts[2]) ;
                __data.chest_content[i] = chest_content_ele ;
            }
            return __data;
        }
        string GetKeyInDict() {
            return (this.chest_content_id) .ToString() ;
        }
        public delegate bool chestFilter(chest obj) ;
        /// <summary>
        /// Calls the filter once per stored row. An empty table returns an empty list without
        /// calling it.
        /// </summary>
        public static List<chest> Find(chestFilter filter) {
            List<chest> ret_list = new List<chest>();
            foreach(KeyValuePair<string, chest> pair in _dict_) {
                if (filter(pair.Value)) {
                    ret_list.Add(pair.Value);
                }
            }
            return ret_list;
        }
        public static bool HasInstance(int chest_content_id) {
            string key = (chest_content_id) .ToString() ;
            return _dict_.ContainsKey(key);
        }
        public static void AddInstance(chest obj) {
            string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key)) {
                
                Debug.LogWarning("在名为chest的GDS文件中已经存在: " + key);
                return ;
                
            }
            _dict_.Add(key, obj);
        }
        ///<summary>
        ///无副作用。参数所指定的键应当存在。
        ///</summary>
        public static chest GetInstance(int chest_content_id) {
            if (!_isInited_) {
                return null;
            }
            // Formats the id as GetKeyInDict does, so 101 looks up "101".
            string key = (chest_content_id) .ToString() ;
            chest obj = null;
            if (!_dict_.TryGetValue(key, out obj)) {
                throw new Exception("在名为chest的GDS文件中没有发现key : " + key);
            }
            return obj;
        }
        public static int GetCount() {
            return _dict_.Count;
        }
        /// <summary>
        /// Holds one content entry: type and quantity are ints, and the name is an interned string.
        /// </summary>
        public class composed_chest_content {
            public int content_type;
            
            public string content_name;
            
            public int content_quantity;
            
        }
    }
}
