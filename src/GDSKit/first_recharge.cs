/*
 * Loads recharge reward rows keyed by first_recharge_id. Each row has an interned internal_id
 * string, a list of reward items and two integer amounts. CreateInstance reads columns 0 and 1,
 * expands column 2 into composed_first_recharge_reward_content entries of type, name and quantity,
 * then reads columns 3 and 4 after the loop. The objects sit in a static dictionary that
 * Initialize loads once and that GetInstance and HasInstance query by id.
 */
namespace GDSKit
{
	using UnityEngine;
	using System.Collections.Generic;

	public sealed class first_recharge
	{

		public class composed_first_recharge_reward_content
		{
			public int reward_type;	// 奖励类型(0=材料)
			public string reward_name;	// 奖励内容
			public int item_quantity;	// 数量
		}

		public delegate bool first_rechargeFilter( first_recharge obj );
		private static Dictionary<string, first_recharge > _dict_ = new Dictionary<string, first_recharge>();
		private static bool _isInited_ = false;

		public static void Initialize(List<string[]> data)
		{
			if(_isInited_){
				return;
			}

			foreach(string[] row in data)
			{
				first_recharge newObj = CreateInstance(row);
				string key = newObj.GetKeyInDict();
				_dict_.Add(key, newObj);
			}

			_isInited_ = true;
		}

		private static first_recharge CreateInstance(string[] objArr)
		{
			first_recharge newObj = new first_recharge();
			newObj.first_recharge_id = CSVParser.GetAsInt(objArr[0]);
			newObj.internal_id = string.Intern(CSVParser.GetAsString(objArr[1]));
			// Column 2 is split twice: GetAsStructArray yields one string per reward, and
			// GetAsMetaArray splits each reward into its three parts.
			string[] tempArrayForStruct = CSVParser.GetAsStructArray(objArr[2]);
			newObj.first_recharge_reward_content = new composed_first_recharge_reward_content[tempArrayForStruct.Length];
			for(int i = 0; i < tempArrayForStruct.Length; i++)
			{
				newObj.first_recharge_reward_content[i] = new composed_first_recharge_reward_content();
				string[] tempArray = CSVParser.GetAsMetaArray(tempArrayForStruct[i]);
				newObj.first_recharge_reward_content[i].reward_type = CSVParser.GetAsInt(tempArray[0]);
				newObj.first_recharge_reward_content[i].reward_name = string.Intern(CSVParser.GetAsString(tempArray[1]));
				newObj.first_recharge_reward_content[i].item_quantity = CSVParser.GetAsInt(tempArray[2]);
			}
			// These columns follow the reward list in the row, so the row needs at least five
			// cells. The indices here must follow the table's column order.
			newObj.need_gold = CSVParser.GetAsInt(objArr[3]);
			newObj.reward_value = CSVParser.GetAsInt(objArr[4]);

			return newObj;
		}

		private string GetKeyInDict()
		{
			string keyToUse = 			first_recharge_id.ToString();


			return keyToUse;
		}

		public static List<first_recharge> Find(first_rechargeFilter filter)
		{
			List<first_recharge> retVal = new List<first_recharge>();
			foreach(KeyValuePair<string, first_recharge> pair in _dict_)
			{
				if(filter(pair.Value))
				{
					retVal.Add(pair.Value);
				}
			}

			return retVal;
		}

		public static bool HasInstance(int first_recharge_id)
		{
			string key = 			first_recharge_id.ToString();

			return _dict_.ContainsKey(key);
		}

		public static void AddInstance( first_recharge obj )
		{
			string key = obj.GetKeyInDict();

			// Checked before Add so that a duplicate id logs a warning instead of throwing, as it
			// would during Initialize.
			if ( _dict_.ContainsKey(key) )
			{
				Debug.LogWarning("在名为first_recharge的GDS文件中已经存在: " + key);
				return;
			}

			_dict_.Add(key, obj);
		}

		public static first_recharge GetInstance(int first_recharge_id)
		{
			if(!_isInited_){
				return null;
			}
			// An id of 7 becomes the key "7", matching what GetKeyInDict produced at load time.
			string keyToUse = 			first_recharge_id.ToString();
			first_recharge retObj = null;
			if(!_dict_.TryGetValue(keyToUse, out retObj))
			{
				throw new System.Exception("在名为first_recharge的GDS文件中没有发现key : " + keyToUse );
			}

			return retObj;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	
		public int first_recharge_id;	// 首冲ID
		public string internal_id;	// 内购ID
		public composed_first_recharge_reward_content[] first_recharge_reward_content;	// 奖励内容
		public int need_gold;	// 需要充钱
		public int reward_value;	// 奖励充值
	}
}
