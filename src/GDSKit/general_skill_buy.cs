/*
 * Stores rows keyed by general_skill_buy_counts in a static dictionary. CreateInstance reads two
 * integer cells per row, and Initialize stores each result. GetInstance, HasInstance and Find read
 * the shared dictionary afterwards, and GetInstance returns null until Initialize finishes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace GDSKit
{
    public sealed class general_skill_buy
	{
	//<fieldsdef>
		public int general_skill_buy_counts;		///<购买次数
		public int general_skill_buy_price;		///<价格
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
                general_skill_buy inst = CreateInstance(objArr);
                string key = inst.GetKeyInDict();
                // A count listed twice throws ArgumentException from Dictionary.Add, keeping the
                // earlier rows with _isInited_ still false.
                _dict_.Add(key, inst);
            }
            _isInited_ = true;
        }
         private static general_skill_buy CreateInstance(string[] objArr)
        {
            general_skill_buy obj = new general_skill_buy();
	//<fieldsass>
            obj.general_skill_buy_counts = CSVParser.GetAsInt(objArr[0]);
            obj.general_skill_buy_price = CSVParser.GetAsInt(objArr[1]);
	
	//</fieldsass>
            return obj;
        }
        /// <summary>
        /// Count 3 gives the key "3", the same text HasInstance and GetInstance build from their
        /// int argument.
        /// </summary>
        private string GetKeyInDict()
        {
            string key = string.Empty;
        	key += this.general_skill_buy_counts.ToString();
            return key;
        }
        public delegate bool general_skill_buyFilter(general_skill_buy obj);
        /// <summary>
        /// The result order follows dictionary enumeration rather than count order.
        /// </summary>
        public static List<general_skill_buy> Find(general_skill_buyFilter filter)
        {
            List<general_skill_buy> list = new List<general_skill_buy>();
            foreach(var kv in _dict_)
            {
                if (filter(kv.Value))
                    list.Add(kv.Value);
            }
            return list;
        }
        public static bool HasInstance(int general_skill_buy_counts)
        {
			string key = string.Empty;
        	key += general_skill_buy_counts.ToString();
		
            return _dict_.ContainsKey(key);
        }
        public static void AddInstance(general_skill_buy obj)
        {
            string key = obj.GetKeyInDict();
            // If the count is already present, the first object stays and a warning is logged.
            if (_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为general_skill_buy的GDS文件中已经存在: "+key);
                return;
            }
            _dict_.Add(key, obj);
        }
        public static general_skill_buy GetInstance(int general_skill_buy_counts)
        {
            if (!_isInited_)
                return null;
			string key = string.Empty;
        	key += general_skill_buy_counts.ToString();

            general_skill_buy obj;
            // Once loaded, a count beyond the table throws an Exception, so callers that step past
            // the last row need HasInstance first.
            if (!_dict_.TryGetValue(key, out obj))
                throw new Exception("在名为general_skill_buy的GDS文件中没有发现key : " + key);

            return obj;
        }
        public static int GetCount()
        {
            return _dict_.Count;
        }
        #endregion
        #region 私有成员

        private static Dictionary<string, general_skill_buy> _dict_ = new Dictionary<string, general_skill_buy>();
        private static bool _isInited_ = false;
        #endregion
    }




}
