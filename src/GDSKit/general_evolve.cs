/*
 * Loads table rows into a static dictionary keyed by generl_revolution_level and general_quality
 * joined with "^". Initialize parses each row through CreateInstance and stores it. GetInstance
 * and HasInstance rebuild the two-part key from their arguments, and Find scans every entry.
 * Before Initialize finishes, GetInstance returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace GDSKit
{
    public sealed class general_evolve
	{
	//<fieldsdef>
		public int generl_revolution_level;		///<进化等级
		public int general_quality;		///<武将初始颜色
		public int generl_revolution_need_gowth_level;		///<武将成长等级
		public int increase_attack;		///<增加攻击
		public int increase_defense;		///<增加防御
		public int increase_life;		///<增加生命
		public int increase_leadership;		///<增加统率
		public int increase_growrate;		///<增加资质
		/// <summary>
		/// Sized to the number of struct entries in cell 8; each element holds an item name and a
		/// quantity.
		/// </summary>
		public composed_generl_revolution_item_need[] generl_revolution_item_need;		///<所需物品
		public class composed_generl_revolution_item_need
		{
			public string item_name;		///<需求物品名称
			public int item_quantity;		///<所需数量
		}
		public int general_revolution_fragment_need;		///<所需碎片数量
		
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
                general_evolve inst = CreateInstance(objArr);
                string key = inst.GetKeyInDict();
                // A repeated level and quality pair makes Dictionary.Add throw ArgumentException,
                // which leaves the earlier rows stored and _isInited_ false.
                _dict_.Add(key, inst);
            }
            _isInited_ = true;
        }
         private static general_evolve CreateInstance(string[] objArr)
        {
            general_evolve obj = new general_evolve();
	//<fieldsass>
            obj.generl_revolution_level = CSVParser.GetAsInt(objArr[0]);
            obj.general_quality = CSVParser.GetAsInt(objArr[1]);
            obj.generl_revolution_need_gowth_level = CSVParser.GetAsInt(objArr[2]);
            obj.increase_attack = CSVParser.GetAsInt(objArr[3]);
            obj.increase_defense = CSVParser.GetAsInt(objArr[4]);
            obj.increase_life = CSVParser.GetAsInt(objArr[5]);
            obj.increase_leadership = CSVParser.GetAsInt(objArr[6]);
            obj.increase_growrate = CSVParser.GetAsInt(objArr[7]);
            var generl_revolution_item_need = CSVParser.GetAsStructArray(objArr[8]);
			obj.generl_revolution_item_need = new composed_generl_revolution_item_need[generl_revolution_item_need.Length];
            for (int i = 0; i < generl_revolution_item_need.Length; i++) {
                obj.generl_revolution_item_need[i] = new composed_generl_revolution_item_need();
                // Each item entry is split and read as the name at 0 and the quantity at 1.
                var meta = CSVParser.GetAsMetaArray(generl_revolution_item_need[i]);
				obj.generl_revolution_item_need[i].item_name = string.Intern(CSVParser.GetAsString(meta[0]));
				obj.generl_revolution_item_need[i].item_quantity = CSVParser.GetAsInt(meta[1]);
			}
			
            obj.general_revolution_fragment_need = CSVParser.GetAsInt(objArr[9]);
	
	//</fieldsass>
            return obj;
        }
        private string GetKeyInDict()
        {
            string key = string.Empty;
        	// Level 3 with quality 2 gives "3^2". The separator keeps level 1 quality 23 ("1^23")
        	// apart from level 12 quality 3 ("12^3"); bare concatenation would turn both into
        	// "123".
        	key += this.generl_revolution_level.ToString() + "^";
        	key += this.general_quality.ToString();
            return key;
        }
        public delegate bool general_evolveFilter(general_evolve obj);
        /// <summary>
        /// Returns a new list of the stored instances; when nothing matches, the list is empty, not
        /// null.
        /// </summary>
        public static List<general_evolve> Find(general_evolveFilter filter)
        {
            List<general_evolve> list = new List<general_evolve>();
            foreach(var kv in _dict_)
            {
                if (filter(kv.Value))
                    list.Add(kv.Value);
            }
            return list;
        }
        /// <summary>
        /// Arguments go level first, then quality, matching GetKeyInDict; swapping them looks up a
        /// different key.
        /// </summary>
        public static bool HasInstance(int generl_revolution_level, int general_quality)
        {
			string key = string.Empty;
        	key += generl_revolution_level.ToString() + "^";
        	key += general_quality.ToString();
		
            return _dict_.ContainsKey(key);
        }
        /// <summary>
        /// Keeps the existing entry and only logs when the key is taken; it does not check
        /// _isInited_.
        /// </summary>
        public static void AddInstance(general_evolve obj)
        {
            string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为general_evolve的GDS文件中已经存在: "+key);
                return;
            }
            _dict_.Add(key, obj);
        }
        public static general_evolve GetInstance(int generl_revolution_level, int general_quality)
        {
            if (!_isInited_)
                return null;
			string key = string.Empty;
        	key += generl_revolution_level.ToString() + "^";
        	key += general_quality.ToString();

            general_evolve obj;
            // Once initialized, a missing pair throws an Exception whose message carries the built
            // key, for example "3^2".
            if (!_dict_.TryGetValue(key, out obj))
                throw new Exception("在名为general_evolve的GDS文件中没有发现key : " + key);

            return obj;
        }
        public static int GetCount()
        {
            return _dict_.Count;
        }
        #endregion
        #region 私有成员

        private static Dictionary<string, general_evolve> _dict_ = new Dictionary<string, general_evolve>();
        private static bool _isInited_ = false;
        #endregion
    }




}
