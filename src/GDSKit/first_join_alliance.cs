/*
 * Loads reward rows keyed by an integer reward id, each carrying a list of reward items parsed
 * into composed_join_alliance_reward_content objects. CreateInstance splits the content column
 * into entries, then splits each entry into type, name and quantity, interning the name. Rows are
 * held in a static dictionary filled once by Initialize. GetInstance, HasInstance, Find and
 * GetCount read it, and AddInstance inserts new ids while leaving existing ones untouched.
 */
namespace GDSKit
{
	using UnityEngine;
	using System.Collections.Generic;

	public sealed class first_join_alliance
	{

		/// <summary>
		/// Each field comes from a fixed position within one entry: index 0 is type, 1 is name and
		/// 2 is quantity.
		/// </summary>
		public class composed_join_alliance_reward_content
		{
			public int reward_type;	// 奖励类型(0=武将1=材料)
			public string reward_name;	// 奖励内容
			public int item_quantity;	// 数量
		}

		public delegate bool first_join_allianceFilter( first_join_alliance obj );
		private static Dictionary<string, first_join_alliance > _dict_ = new Dictionary<string, first_join_alliance>();
		private static bool _isInited_ = false;

		public static void Initialize(List<string[]> data)
		{
			if(_isInited_){
				return;
			}

			foreach(string[] row in data)
			{
				first_join_alliance newObj = CreateInstance(row);
				string key = newObj.GetKeyInDict();
				_dict_.Add(key, newObj);
			}

			_isInited_ = true;
		}

		private static first_join_alliance CreateInstance(string[] objArr)
		{
			first_join_alliance newObj = new first_join_alliance();
			newObj.first_join_alliance_reward_id = CSVParser.GetAsInt(objArr[0]);
			string[] tempArrayForStruct = CSVParser.GetAsStructArray(objArr[1]);
			// The array is sized to the entry count, so rewards keep the order in which they
			// appear in the column.
			newObj.join_alliance_reward_content = new composed_join_alliance_reward_content[tempArrayForStruct.Length];
			for(int i = 0; i < tempArrayForStruct.Length; i++)
			{
				newObj.join_alliance_reward_content[i] = new composed_join_alliance_reward_content();
				string[] tempArray = CSVParser.GetAsMetaArray(tempArrayForStruct[i]);
				newObj.join_alliance_reward_content[i].reward_type = CSVParser.GetAsInt(tempArray[0]);
				// Interning lets reward names repeated across rows share one string instance.
				newObj.join_alliance_reward_content[i].reward_name = string.Intern(CSVParser.GetAsString(tempArray[1]));
				newObj.join_alliance_reward_content[i].item_quantity = CSVParser.GetAsInt(tempArray[2]);
			}

			return newObj;
		}

		private string GetKeyInDict()
		{
			string keyToUse = 			first_join_alliance_reward_id.ToString();


			return keyToUse;
		}

		public static List<first_join_alliance> Find(first_join_allianceFilter filter)
		{
			List<first_join_alliance> retVal = new List<first_join_alliance>();
			// The loop enumerates the live dictionary. A filter that calls AddInstance would
			// change _dict_ mid-loop and make the enumeration throw InvalidOperationException.
			foreach(KeyValuePair<string, first_join_alliance> pair in _dict_)
			{
				if(filter(pair.Value))
				{
					retVal.Add(pair.Value);
				}
			}

			return retVal;
		}

		public static bool HasInstance(int first_join_alliance_reward_id)
		{
			string key = 			first_join_alliance_reward_id.ToString();

			return _dict_.ContainsKey(key);
		}

		public static void AddInstance( first_join_alliance obj )
		{
			string key = obj.GetKeyInDict();

			if ( _dict_.ContainsKey(key) )
			{
				Debug.LogWarning("在名为first_join_alliance的GDS文件中已经存在: " + key);
				return;
			}

			_dict_.Add(key, obj);
		}

		public static first_join_alliance GetInstance(int first_join_alliance_reward_id)
		{
			// Returning null here is the only sign that the table has not been loaded. A loaded
			// table with no row for the id throws instead.
			if(!_isInited_){
				return null;
			}
			string keyToUse = 			first_join_alliance_reward_id.ToString();
			first_join_alliance retObj = null;
			if(!_dict_.TryGetValue(keyToUse, out retObj))
			{
				throw new System.Exception("在名为first_join_alliance的GDS文件中没有发现key : " + keyToUse );
			}

			return retObj;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	
		public int first_join_alliance_reward_id;
		public composed_join_alliance_reward_content[] join_alliance_reward_content;
	}
}
