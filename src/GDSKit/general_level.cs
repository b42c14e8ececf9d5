/*
 * Maps general_lv to its experience row through a static dictionary keyed by the level's decimal
 * text. Initialize parses each row's two integer cells through CreateInstance and stores the
 * result. GetInstance, HasInstance and Find read the dictionary afterwards, and GetInstance
 * returns null until loading completes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace GDSKit
{
    public sealed class general_level
	{
	//<fieldsdef>
		public int general_lv;		///<等级
		public int general_exp;		///<当前级经验需求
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
                general_level inst = CreateInstance(objArr);
                string key = inst.GetKeyInDict();
                // A level listed twice throws ArgumentException from Dictionary.Add, leaving the
                // earlier rows kept and _isInited_ false.
                _dict_.Add(key, inst);
            }
            _isInited_ = true;
        }
         private static general_level CreateInstance(string[] objArr)
        {
            general_level obj = new general_level();
	//<fieldsass>
            obj.general_lv = CSVParser.GetAsInt(objArr[0]);
            obj.general_exp = CSVParser.GetAsInt(objArr[1]);
	
	//</fieldsass>
            return obj;
        }
        /// <summary>
        /// Level 10 becomes the key "10", the same text GetInstance and HasInstance build from an
        /// int.
        /// </summary>
        private string GetKeyInDict()
        {
            string key = string.Empty;
        	key += this.general_lv.ToString();
            return key;
        }
        public delegate bool general_levelFilter(general_level obj);
        /// <summary>
        /// The order of the result follows dictionary enumeration, not level order, so sort it when
        /// levels must be ascending.
        /// </summary>
        public static List<general_level> Find(general_levelFilter filter)
        {
            List<general_level> list = new List<general_level>();
            foreach(var kv in _dict_)
            {
                if (filter(kv.Value))
                    list.Add(kv.Value);
            }
            return list;
        }
        public static bool HasInstance(int general_lv)
        {
			string key = string.Empty;
        	key += general_lv.ToString();
		
            return _dict_.ContainsKey(key);
        }
        public static void AddInstance(general_level obj)
        {
            string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为general_level的GDS文件中已经存在: "+key);
                return;
            }
            _dict_.Add(key, obj);
        }
        public static general_level GetInstance(int general_lv)
        {
            if (!_isInited_)
                return null;
			string key = string.Empty;
        	key += general_lv.ToString();

            general_level obj;
            // Once initialized, a level not in the table throws an Exception, so a caller walking
            // past the top level needs HasInstance first.
            if (!_dict_.TryGetValue(key, out obj))
                throw new Exception("在名为general_level的GDS文件中没有发现key : " + key);

            return obj;
        }
        public static int GetCount()
        {
            return _dict_.Count;
        }
        #endregion
        #region 私有成员

        private static Dictionary<string, general_level> _dict_ = new Dictionary<string, general_level>();
        private static bool _isInited_ = false;
        #endregion
    }




}
