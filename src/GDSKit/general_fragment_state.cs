/*
 * Loads fragment rows into a static dictionary keyed by general_fragment_name itself. Initialize
 * converts each row of cells through CreateInstance and stores the result. GetInstance,
 * HasInstance and Find then read the shared dictionary, with GetInstance returning null until
 * loading is done.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace GDSKit
{
    public sealed class general_fragment_state
	{
	//<fieldsdef>
		public string general_fragment_name;		///<名称
		public string fragment_matching_general;		///<碎片对应武将
		public string general_fragment_icon;		///<碎片资源ID
		public int generl_exchange_fragment;		///<用于招将碎片抽数
		public int general_fragment_value;		///<直接兑换将魂的碎片价值数目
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
                general_fragment_state inst = CreateInstance(objArr);
                string key = inst.GetKeyInDict();
                // Two rows with the same name make Dictionary.Add throw ArgumentException;
                // _isInited_ stays false and the earlier rows are kept.
                _dict_.Add(key, inst);
            }
            _isInited_ = true;
        }
         private static general_fragment_state CreateInstance(string[] objArr)
        {
            general_fragment_state obj = new general_fragment_state();
	//<fieldsass>
            obj.general_fragment_name = string.Intern(CSVParser.GetAsString(objArr[0]));
            obj.fragment_matching_general = string.Intern(CSVParser.GetAsString(objArr[1]));
            obj.general_fragment_icon = string.Intern(CSVParser.GetAsString(objArr[2]));
            obj.generl_exchange_fragment = CSVParser.GetAsInt(objArr[3]);
            obj.general_fragment_value = CSVParser.GetAsInt(objArr[4]);
	
	//</fieldsass>
            return obj;
        }
        /// <summary>
        /// The key is the name text unchanged. The default string comparer matches it ordinally and
        /// case-sensitively, so "A" and "a" are different entries. A null name throws
        /// NullReferenceException here.
        /// </summary>
        private string GetKeyInDict()
        {
            string key = string.Empty;
        	key += this.general_fragment_name.ToString();
            return key;
        }
        public delegate bool general_fragment_stateFilter(general_fragment_state obj);
        public static List<general_fragment_state> Find(general_fragment_stateFilter filter)
        {
            List<general_fragment_state> list = new List<general_fragment_state>();
            foreach(var kv in _dict_)
            {
                if (filter(kv.Value))
                    list.Add(kv.Value);
            }
            return list;
        }
        /// <summary>
        /// A null argument throws NullReferenceException at ToString rather than returning false.
        /// </summary>
        public static bool HasInstance(string general_fragment_name)
        {
			string key = string.Empty;
        	key += general_fragment_name.ToString();
		
            return _dict_.ContainsKey(key);
        }
        /// <summary>
        /// Keeps the first object for a name that is already taken and logs a warning; it can be
        /// used before Initialize.
        /// </summary>
        public static void AddInstance(general_fragment_state obj)
        {
            string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为general_fragment_state的GDS文件中已经存在: "+key);
                return;
            }
            _dict_.Add(key, obj);
        }
        public static general_fragment_state GetInstance(string general_fragment_name)
        {
            if (!_isInited_)
                return null;
			string key = string.Empty;
        	key += general_fragment_name.ToString();

            general_fragment_state obj;
            // After initialization, an unknown name throws an Exception instead of yielding null.
            if (!_dict_.TryGetValue(key, out obj))
                throw new Exception("在名为general_fragment_state的GDS文件中没有发现key : " + key);

            return obj;
        }
        public static int GetCount()
        {
            return _dict_.Count;
        }
        #endregion
        #region 私有成员

        private static Dictionary<string, general_fragment_state> _dict_ = new Dictionary<string, general_fragment_state>();
        private static bool _isInited_ = false;
        #endregion
    }




}
