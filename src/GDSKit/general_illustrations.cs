/*
 * Loads rows into a static dictionary keyed by general_collection_effect_name. CreateInstance
 * reads one interned string and three integers per row, and Initialize stores each result. Lookups
 * by name go through GetInstance or HasInstance, while Find filters all entries. GetInstance
 * yields null until Initialize completes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace GDSKit
{
    public sealed class general_illustrations
	{
	//<fieldsdef>
		public string general_collection_effect_name;		///<加成名称
		public int need_general_quality;		///<品质需求
		public int need_general_count;		///<武将数量
		public int buff_table_id;		///<buffID
	//</fieldsdef>
        
        #region 公共成员
        /// <summary>
        /// 初始化GDS的数值
        /// </summary>
        /// <param name="data"></param>
        public static void Initialize(List<string[]> data)
        {
            if (_isInited_)
                return;
            foreach (string[] objArr in data)
            {
                general_illustrations inst = CreateInstance(objArr);
                string key = inst.GetKeyInDict();
                // A duplicate name makes Dictionary.Add throw ArgumentException; the flag stays
                // false and the prior rows remain.
                _dict_.Add(key, inst);
            }
            _isInited_ = true;
        }
         private static general_illustrations CreateInstance(string[] objArr)
        {
            general_illustrations obj = new general_illustrations();
	//<fieldsass>
            obj.general_collection_effect_name = string.Intern(CSVParser.GetAsString(objArr[0]));
            obj.need_general_quality = CSVParser.GetAsInt(objArr[1]);
            obj.need_general_count = CSVParser.GetAsInt(objArr[2]);
            obj.buff_table_id = CSVParser.GetAsInt(objArr[3]);
	
	//</fieldsass>
            return obj;
        }
        /// <summary>
        /// The key equals the name text and is matched with the default ordinal, case-sensitive
        /// string comparison. A null name throws NullReferenceException at ToString.
        /// </summary>
        private string GetKeyInDict()
        {
            string key = string.Empty;
        	key += this.general_collection_effect_name.ToString();
            return key;
        }
        public delegate bool general_illustrationsFilter(general_illustrations obj);
        /// <summary>
        /// Returns a fresh list of the stored objects themselves, so edits to them affect later
        /// lookups.
        /// </summary>
        public static List<general_illustrations> Find(general_illustrationsFilter filter)
        {
            List<general_illustrations> list = new List<general_illustrations>();
            foreach(var kv in _dict_)
            {
                if (filter(kv.Value))
                    list.Add(kv.Value);
            }
            return list;
        }
        /// <summary>
        /// A null argument throws NullReferenceException rather than returning false.
        /// </summary>
        public static bool HasInstance(string general_collection_effect_name)
        {
			string key = string.Empty;
        	key += general_collection_effect_name.ToString();
		
            return _dict_.ContainsKey(key);
        }
        /// <summary>
        /// When the name is already taken, the first object stays and a warning is logged.
        /// </summary>
        public static void AddInstance(general_illustrations obj)
        {
            string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为general_illustrations的GDS文件中已经存在: "+key);
                return;
            }
            _dict_.Add(key, obj);
        }
        public static general_illustrations GetInstance(string general_collection_effect_name)
        {
            // Returns null before Initialize; after it, an unknown name throws an Exception.
            if (!_isInited_)
                return null;
			string key = string.Empty;
        	key += general_collection_effect_name.ToString();

            general_illustrations obj;
            if (!_dict_.TryGetValue(key, out obj))
                throw new Exception("在名为general_illustrations的GDS文件中没有发现key : " + key);

            return obj;
        }
        public static int GetCount()
        {
            return _dict_.Count;
        }
        #endregion
        #region 私有成员

        private static Dictionary<string, general_illustrations> _dict_ = new Dictionary<string, general_illustrations>();
        private static bool _isInited_ = false;
        #endregion
    }




}
