/*
 * Keeps rows keyed by return_time in a static dictionary, or hands lookups to an outside source.
 * Initialize fills the dictionary from rows parsed by CreateInstance. TransitionToExternalMode
 * then installs a hook, can pass every stored key and object to a dumper, and clears the
 * dictionary. From then on GetInstance asks the hook instead of the dictionary, but only after
 * Initialize has set _isInited_.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace GDSKit
{
    public sealed class general_return
	{
	//<fieldsdef>
		public int return_time;		///<次数
		/// <summary>
		/// Sized to the number of struct entries in cell 1; each entry holds a type, a name and a
		/// quantity.
		/// </summary>
		public composed_return_rewards[] return_rewards;		///<归还奖励
		public class composed_return_rewards
		{
			public int type;		///<类型
			public string name;		///<名称
			public int quantity;		///<数量
		}
		
		public int vip_level;		///<VIP等级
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
                general_return inst = CreateInstance(objArr);
                string key = inst.GetKeyInDict();
                // A repeated return_time throws ArgumentException from Dictionary.Add and leaves
                // the flag false.
                _dict_.Add(key, inst);
            }
            _isInited_ = true;
        }
         private static general_return CreateInstance(string[] objArr)
        {
            general_return obj = new general_return();
	//<fieldsass>
            obj.return_time = CSVParser.GetAsInt(objArr[0]);
            var return_rewards = CSVParser.GetAsStructArray(objArr[1]);
			obj.return_rewards = new composed_return_rewards[return_rewards.Length];
            for (int i = 0; i < return_rewards.Length; i++) {
                obj.return_rewards[i] = new composed_return_rewards();
                var meta = CSVParser.GetAsMetaArray(return_rewards[i]);
				obj.return_rewards[i].type = CSVParser.GetAsInt(meta[0]);
				obj.return_rewards[i].name = string.Intern(CSVParser.GetAsString(meta[1]));
				obj.return_rewards[i].quantity = CSVParser.GetAsInt(meta[2]);
			}
			
            obj.vip_level = CSVParser.GetAsInt(objArr[2]);
	
	//</fieldsass>
            return obj;
        }
        private string GetKeyInDict()
        {
            string key = string.Empty;
        	key += this.return_time.ToString();
            return key;
        }
        public delegate bool general_returnFilter(general_return obj);
        public static List<general_return> Find(general_returnFilter filter)
        {
			if(_externalDataSource_ != null)
				throw new NotImplementedException();
				
            List<general_return> list = new List<general_return>();
            foreach(var kv in _dict_)
            {
                if (filter(kv.Value))
                    list.Add(kv.Value);
            }
            return list;
        }
        public static bool HasInstance(int return_time)
        {
			string key = string.Empty;
        	key += return_time.ToString();
		
            return _dict_.ContainsKey(key);
        }
        public static void AddInstance(general_return obj)
        {
            string key = obj.GetKeyInDict();
            if (_dict_.ContainsKey(key))
            {
                Debug.LogWarning("在名为general_return的GDS文件中已经存在: "+key);
                return;
            }
            _dict_.Add(key, obj);
        }
        public static general_return GetInstance(int return_time)
        {
            if (!_isInited_)
                return null;
			string key = string.Empty;
        	key += return_time.ToString();

            if(_externalDataSource_ != null)
				return _externalDataSource_(typeof(general_return), key) as general_return;

            general_return obj;
            if (!_dict_.TryGetValue(key, out obj))
                throw new Exception("在名为general_return的GDS文件中没有发现key : " + key);

            return obj;
        }
        public static void TransitionToExternalMode(Func<Type, string, object> externalHook, bool doDump, Action<Type, List<string>, List<object>> externalDumper)
        {
        	_externalDataSource_ = externalHook;
        	// With doDump false, the stored objects are dropped without being passed on. With
        	// doDump true, externalDumper must be non-null or a NullReferenceException follows.
        	if(doDump)
        	{
        		// keys and objs are filled in the same loop, so index i in one list matches index
        		// i in the other.
        		List<string> keys = new List<string>();
        		List<object> objs = new List<object>();
        		foreach(var kv in _dict_)
        		{
        			keys.Add(kv.Key);
        			objs.Add(kv.Value);
        		}
        		externalDumper(typeof(general_return), keys, objs);
        	}
        	
        	// Clearing runs whether or not a dump happened, so the dictionary no longer holds the
        	// rows afterwards.
        	_dict_.Clear();
        }
        public static int GetCount()
        {
            return _dict_.Count;
        }
        #endregion
        #region 私有成员

        private static Dictionary<string, general_return> _dict_ = new Dictionary<string, general_return>();
        private static bool _isInited_ = false;
        /// <summary>
        /// Null until TransitionToExternalMode sets it; while it is null, GetInstance reads _dict_.
        /// </summary>
        static Func<Type,string,object> _externalDataSource_;
        #endregion
    }




}
