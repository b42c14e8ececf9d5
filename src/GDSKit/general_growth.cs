/*
 * Loads growth rows into a static dictionary keyed by generl_gowth_level and general_quality
 * joined with "^". CreateInstance reads five integer cells per row, and Initialize stores each
 * result once. GetInstance, HasInstance and Find then work on the shared dictionary, and
 * GetInstance gives null before loading ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace GDSKit
{
    public sealed class general_growth
	{
	//<fieldsdef>
		public int generl_gowth_level;		///<成长等级
		public int general_quality;		///<武将初始颜色
		public int generl_gowth_need_value;		///<提升所需资质
		public int generl_gowth_value;		///<提升资质后资质
		public int generl_leadership_value;		///<提升资质统率值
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
                general_growth inst = CreateInstance(objArr);
                string key = inst.GetKeyInDict();
                // A repeated level and quality pair throws ArgumentException from Dictionary.Add,
                // leaving the flag false and the earlier rows stored.
                _dict_.Add(key, inst);
            }
            _isInited_ = true;
        }
         private static general_growth CreateInstance(string[] objArr)
        {
            general_growth obj = new general_growth();
	//<fieldsass>
            obj.generl_gowth_level = CSVParser.GetAsInt(objArr[0]);
            obj.general_quality = CSVParser.GetAsInt(objArr[1]);
            obj.generl_gowth_need_value = CSVParser.GetAsInt(objArr[2]);
            obj.generl_gowth_value = CSVParser.GetAsInt(objArr[3]);
            obj.generl_leadership_value = CSVParser.GetAsInt(objArr[4]);
	
	//</fieldsass>
            return obj;
        }
        private string GetKeyInDict()
        {
            string key = string.Empty;
        	// Level 5 with quality 3 makes "5^3". Without the separator, level 15 quality 3 and
        	// level 1 quality 53 would both give "153".
        	key += this.generl_gowth_level.ToString() + "^";
        	key += this.general_quality.ToString();
            return key;
        }
        public delegate bool general_growthFilter(general_growth obj);
        /// <summary>
        /// Yields a new list of the stored instances in dictionary enumeration order; the list is
        /// empty when nothing matches.
        /// </summary>
        public static List<general_growth> Find(general_growthFilter filter)
        {
            List<general_growth> list = new List<general_growth>();
            foreach(var kv in _dict_)
            {
                if (filter(kv.Value))
                    list.Add(kv.Value);
            }
            return list;
        }
        /// <summary>
        /// Takes level before quality, the same order GetKeyInDict uses; swapped arguments hit a
        /// different key.
        /// </summary>
        public static bool HasInstance(int generl_gowth_level, int general_quality)
        {
			string key = string.Empty;
        	key += generl_gowth_level.ToString() + "^";
        	key += general_quality.ToString();
		
            return _dict_.ContainsKey(key);
        }
        public static void AddInstance(general_growth obj)
        {
            string key = obj.GetKeyInDict();
            // A taken key keeps its first object and only logs.
            if (_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为general_growth的GDS文件中已经存在: "+key);
                return;
            }
            _dict_.Add(key, obj);
        }
        public static general_growth GetInstance(int generl_gowth_level, int general_quality)
        {
            if (!_isInited_)
                return null;
			string key = string.Empty;
        	key += generl_gowth_level.ToString() + "^";
        	key += general_quality.ToString();

            general_growth obj;
            // Once loading is done, an absent pair throws an Exception that names the key.
            if (!_dict_.TryGetValue(key, out obj))
                throw new Exception("在名为general_growth的GDS文件中没有发现key : " + key);

            return obj;
        }
        public static int GetCount()
        {
            return _dict_.Count;
        }
        #endregion
        #region 私有成员

        private static Dictionary<string, general_growth> _dict_ = new Dictionary<string, general_growth>();
        private static bool _isInited_ = false;
        #endregion
    }




}
