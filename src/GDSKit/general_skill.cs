/*
 * Loads skill rows into a static dictionary keyed by skill_id and skill_level joined with "^", so
 * each level of a skill is its own entry. Initialize stores what CreateInstance parses from every
 * row. GetInstance and HasInstance rebuild the two-part key, and Find filters all entries.
 * GetInstance returns null until Initialize has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace GDSKit
{
    public sealed class general_skill
	{
	//<fieldsdef>
		public int skill_id;		///<技能ID
		public int skill_level;		///<技能等级
		public string skill_name;		///<技能名称
		public string skill_icon;		///<技能Icon
		public int corresponding_table;		///<对应Buff表
		/// <summary>
		/// Holds one int per item parsed from cell 5, and stays empty when that cell yields no
		/// items.
		/// </summary>
		public List<int> table_id = new List<int>();		///<多效果对应表参数
		public int skill_book_cost;		///<升级消耗技能书
		public int silver_cost;		///<升级消耗银币
		public int skill_power;		///<技能战力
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
                general_skill inst = CreateInstance(objArr);
                string key = inst.GetKeyInDict();
                // A repeated id and level pair throws ArgumentException from Dictionary.Add,
                // leaving the prior rows stored and the flag false.
                _dict_.Add(key, inst);
            }
            _isInited_ = true;
        }
         private static general_skill CreateInstance(string[] objArr)
        {
            general_skill obj = new general_skill();
	//<fieldsass>
            obj.skill_id = CSVParser.GetAsInt(objArr[0]);
            obj.skill_level = CSVParser.GetAsInt(objArr[1]);
            obj.skill_name = string.Intern(CSVParser.GetAsString(objArr[2]));
            obj.skill_icon = string.Intern(CSVParser.GetAsString(objArr[3]));
            obj.corresponding_table = CSVParser.GetAsInt(objArr[4]);
            var table_id = CSVParser.GetAsMetaArray(objArr[5]);
            foreach(var item in table_id)
            {
	            obj.table_id.Add(CSVParser.GetAsInt(item));
            }
            obj.skill_book_cost = CSVParser.GetAsInt(objArr[6]);
            obj.silver_cost = CSVParser.GetAsInt(objArr[7]);
            obj.skill_power = CSVParser.GetAsInt(objArr[8]);
	
	//</fieldsass>
            return obj;
        }
        private string GetKeyInDict()
        {
            string key = string.Empty;
        	// Skill 101 at level 2 gives "101^2". The separator keeps skill 1 level 12 ("1^12")
        	// distinct from skill 11 level 2 ("11^2").
        	key += this.skill_id.ToString() + "^";
        	key += this.skill_level.ToString();
            return key;
        }
        public delegate bool general_skillFilter(general_skill obj);
        public static List<general_skill> Find(general_skillFilter filter)
        {
            List<general_skill> list = new List<general_skill>();
            foreach(var kv in _dict_)
            {
                if (filter(kv.Value))
                    list.Add(kv.Value);
            }
            return list;
        }
        /// <summary>
        /// The id comes before the level, as in GetKeyInDict; reversed arguments check a different
        /// key.
        /// </summary>
        public static bool HasInstance(int skill_id, int skill_level)
        {
			string key = string.Empty;
        	key += skill_id.ToString() + "^";
        	key += skill_level.ToString();
		
            return _dict_.ContainsKey(key);
        }
        /// <summary>
        /// Logs and keeps the first object when the pair is already present.
        /// </summary>
        public static void AddInstance(general_skill obj)
        {
            string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为general_skill的GDS文件中已经存在: "+key);
                return;
            }
            _dict_.Add(key, obj);
        }
        public static general_skill GetInstance(int skill_id, int skill_level)
        {
            if (!_isInited_)
                return null;
			string key = string.Empty;
        	key += skill_id.ToString() + "^";
        	key += skill_level.ToString();

            general_skill obj;
            // Once loaded, a missing id and level throws an Exception, so probing the next level
            // of a skill needs HasInstance first.
            if (!_dict_.TryGetValue(key, out obj))
                throw new Exception("在名为general_skill的GDS文件中没有发现key : " + key);

            return obj;
        }
        public static int GetCount()
        {
            return _dict_.Count;
        }
        #endregion
        #region 私有成员

        private static Dictionary<string, general_skill> _dict_ = new Dictionary<string, general_skill>();
        private static bool _isInited_ = false;
        #endregion
    }




}
