/*
 * Loads rows of a general-combination table into a static dictionary keyed by the decimal text of
 * general_combo_id. Initialize turns each row of string cells into an instance through
 * CreateInstance and stores it under the key from GetKeyInDict. GetInstance, HasInstance and Find
 * then read that shared dictionary, and GetInstance returns null until Initialize has finished.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace GDSKit
{
    public sealed class general_combo
	{
	//<fieldsdef>
		public int general_combo_id;		///<方案id
		public string general_composition_name;		///<名称
		/// <summary>
		/// Filled by CreateInstance with one interned string per item parsed from cell 2, and left
		/// empty when that cell yields no items.
		/// </summary>
		public List<string> composition_general_condition = new List<string>();		///<组合武将
		public string general_composition_icon;		///<角色头像名称
		public composed_composition_effect_condition[] composition_effect_condition;		///<组合效果条件
		public class composed_composition_effect_condition
		{
			public int condition_type;		///<条件类型
			public int condition_need;		///<个数需求
			public string condition_effect;		///<条件效果
		}
		
	//</fieldsdef>
        
        #region 公共成员
        /// <summary>
        /// 初始化GDS的数值
        /// </summary>
        /// <param name="data"></param>
        public static void Initialize(List<string[]> data)
        {
            // Later calls return at once, so after the first load only AddInstance adds entries.
            if (_isInited_)
                return;
            foreach (string[] objArr in data)
            {
                general_combo inst = CreateInstance(objArr);
                string key = inst.GetKeyInDict();
                // A repeated id makes Dictionary.Add throw ArgumentException. The flag is then
                // left false while the earlier rows stay stored, so calling Initialize again fails
                // on the first row.
                _dict_.Add(key, inst);
            }
            _isInited_ = true;
        }
         private static general_combo CreateInstance(string[] objArr)
        {
            // Cells are read by position, 0 for the id through 4 for the effect conditions; a row
            // shorter than five cells throws IndexOutOfRangeException.
            general_combo obj = new general_combo();
	//<fieldsass>
            obj.general_combo_id = CSVParser.GetAsInt(objArr[0]);
            obj.general_composition_name = string.Intern(CSVParser.GetAsString(objArr[1]));
            var composition_general_condition = CSVParser.GetAsMetaArray(objArr[2]);
            foreach(var item in composition_general_condition)
            {
	            obj.composition_general_condition.Add(string.Intern(CSVParser.GetAsString(item)));
            }
            obj.general_composition_icon = string.Intern(CSVParser.GetAsString(objArr[3]));
            var composition_effect_condition = CSVParser.GetAsStructArray(objArr[4]);
			obj.composition_effect_condition = new composed_composition_effect_condition[composition_effect_condition.Length];
            for (int i = 0; i < composition_effect_condition.Length; i++) {
                obj.composition_effect_condition[i] = new composed_composition_effect_condition();
                // Each effect entry is split again and read as type at 0, need count at 1 and
                // effect text at 2.
                var meta = CSVParser.GetAsMetaArray(composition_effect_condition[i]);
				obj.composition_effect_condition[i].condition_type = CSVParser.GetAsInt(meta[0]);
				obj.composition_effect_condition[i].condition_need = CSVParser.GetAsInt(meta[1]);
				obj.composition_effect_condition[i].condition_effect = string.Intern(CSVParser.GetAsString(meta[2]));
			}
	
	//</fieldsass>
            return obj;
        }
        /// <summary>
        /// Id 1001 gives the key "1001". HasInstance and GetInstance build the same text from their
        /// argument, so all three must change together.
        /// </summary>
        private string GetKeyInDict()
        {
            string key = string.Empty;
        	key += this.general_combo_id.ToString();
            return key;
        }
        public delegate bool general_comboFilter(general_combo obj);
        /// <summary>
        /// Returns a new list holding the stored instances themselves, in dictionary enumeration
        /// order, which need not match load order.
        /// </summary>
        public static List<general_combo> Find(general_comboFilter filter)
        {
            List<general_combo> list = new List<general_combo>();
            foreach(var kv in _dict_)
            {
                if (filter(kv.Value))
                    list.Add(kv.Value);
            }
            return list;
        }
        public static bool HasInstance(int general_combo_id)
        {
			string key = string.Empty;
        	key += general_combo_id.ToString();
		
            return _dict_.ContainsKey(key);
        }
        /// <summary>
        /// On a duplicate key the warning is logged and the first object is kept. Entries added
        /// before Initialize make its later Add throw on the same key.
        /// </summary>
        public static void AddInstance(general_combo obj)
        {
            string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为general_combo的GDS文件中已经存在: "+key);
                return;
            }
            _dict_.Add(key, obj);
        }
        public static general_combo GetInstance(int general_combo_id)
        {
            if (!_isInited_)
                return null;
			string key = string.Empty;
        	key += general_combo_id.ToString();

            general_combo obj;
            // An unknown id throws instead of returning null; HasInstance can test for it first.
            if (!_dict_.TryGetValue(key, out obj))
                throw new Exception("在名为general_combo的GDS文件中没有发现key : " + key);

            return obj;
        }
        public static int GetCount()
        {
            return _dict_.Count;
        }
        #endregion
        #region 私有成员

        private static Dictionary<string, general_combo> _dict_ = new Dictionary<string, general_combo>();
        private static bool _isInited_ = false;
        #endregion
    }




}
