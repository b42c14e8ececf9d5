/*
 * Loads rows keyed by general_quality into a static dictionary, one row per quality.
 * CreateInstance reads the quality, six float multipliers and a list of consume entries from each
 * row. Initialize stores the results, after which GetInstance, HasInstance and Find read the
 * shared dictionary. GetInstance returns null before Initialize finishes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace GDSKit
{
    public sealed class general_reborn
	{
	//<fieldsdef>
		public int general_quality;		///<浑沌颜色
		public float general_reborn_exp_multiply;		///<武将经验倍率
		public float general_reborn_growth_multiply;		///<资质差减倍率
		public float general_reborn_silver_multiply;		///<银币倍率
		public float general_reborn_fragment_multiply;		///<碎片倍率
		public float general_reborn_item_multiply;		///<掉落倍率
		public float general_reborn_skill_book;		///<技能书
		/// <summary>
		/// Sized to the number of struct entries in cell 7; when that cell yields no entries, the
		/// array has length zero, not null.
		/// </summary>
		public composed_general_reborn_consume[] general_reborn_consume;		///<浑沌消耗
		public class composed_general_reborn_consume
		{
			public int consume_type;		///<消耗类型
			public string consume_name;		///<消耗物品名称
			public int consume_quantity;		///<消耗数量
		}
		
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
                general_reborn inst = CreateInstance(objArr);
                string key = inst.GetKeyInDict();
                // A quality that appears twice throws ArgumentException from Dictionary.Add; rows
                // already added stay and the flag remains false.
                _dict_.Add(key, inst);
            }
            _isInited_ = true;
        }
         private static general_reborn CreateInstance(string[] objArr)
        {
            general_reborn obj = new general_reborn();
	//<fieldsass>
            obj.general_quality = CSVParser.GetAsInt(objArr[0]);
            obj.general_reborn_exp_multiply = CSVParser.GetAsFloat(objArr[1]);
            obj.general_reborn_growth_multiply = CSVParser.GetAsFloat(objArr[2]);
            obj.general_reborn_silver_multiply = CSVParser.GetAsFloat(objArr[3]);
            obj.general_reborn_fragment_multiply = CSVParser.GetAsFloat(objArr[4]);
            obj.general_reborn_item_multiply = CSVParser.GetAsFloat(objArr[5]);
            obj.general_reborn_skill_book = CSVParser.GetAsFloat(objArr[6]);
            var general_reborn_consume = CSVParser.GetAsStructArray(objArr[7]);
			obj.general_reborn_consume = new composed_general_reborn_consume[general_reborn_consume.Length];
            for (int i = 0; i < general_reborn_consume.Length; i++) {
                obj.general_reborn_consume[i] = new composed_general_reborn_consume();
                // Each consume entry is split and read as type at 0, name at 1 and quantity at 2;
                // an entry with fewer parts throws.
                var meta = CSVParser.GetAsMetaArray(general_reborn_consume[i]);
				obj.general_reborn_consume[i].consume_type = CSVParser.GetAsInt(meta[0]);
				obj.general_reborn_consume[i].consume_name = string.Intern(CSVParser.GetAsString(meta[1]));
				obj.general_reborn_consume[i].consume_quantity = CSVParser.GetAsInt(meta[2]);
			}
	
	//</fieldsass>
            return obj;
        }
        /// <summary>
        /// Quality 4 gives the key "4"; HasInstance and GetInstance rebuild the same text from
        /// their argument.
        /// </summary>
        private string GetKeyInDict()
        {
            string key = string.Empty;
        	key += this.general_quality.ToString();
            return key;
        }
        public delegate bool general_rebornFilter(general_reborn obj);
        /// <summary>
        /// Builds a new list of the stored instances in dictionary enumeration order; matching
        /// nothing gives an empty list.
        /// </summary>
        public static List<general_reborn> Find(general_rebornFilter filter)
        {
            List<general_reborn> list = new List<general_reborn>();
            foreach(var kv in _dict_)
            {
                if (filter(kv.Value))
                    list.Add(kv.Value);
            }
            return list;
        }
        public static bool HasInstance(int general_quality)
        {
			string key = string.Empty;
        	key += general_quality.ToString();
		
            return _dict_.ContainsKey(key);
        }
        /// <summary>
        /// A taken quality keeps its first object and only logs. Calls made before Initialize make
        /// a later Initialize throw on the same key.
        /// </summary>
        public static void AddInstance(general_reborn obj)
        {
            string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为general_reborn的GDS文件中已经存在: "+key);
                return;
            }
            _dict_.Add(key, obj);
        }
        public static general_reborn GetInstance(int general_quality)
        {
            if (!_isInited_)
                return null;
			string key = string.Empty;
        	key += general_quality.ToString();

            general_reborn obj;
            // After loading, a quality missing from the table throws an Exception with the key in
            // its message.
            if (!_dict_.TryGetValue(key, out obj))
                throw new Exception("在名为general_reborn的GDS文件中没有发现key : " + key);

            return obj;
        }
        public static int GetCount()
        {
            return _dict_.Count;
        }
        #endregion
        #region 私有成员

        private static Dictionary<string, general_reborn> _dict_ = new Dictionary<string, general_reborn>();
        private static bool _isInited_ = false;
        #endregion
    }




}
