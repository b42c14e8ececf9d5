/*
 * Loads game level definitions, one game_level per row keyed by its integer level, from a
 * fifteen-column row whose cells mix plain numbers, number lists and lists of structured entries.
 * CreateInstance walks columns 0 to 14 in order. Struct-list columns are split into entries by
 * GetAsStructArray and each entry into fields by GetAsMetaArray. Number-list columns are split by
 * GetAsMetaArray alone and appended to the instance's lists, and the remaining columns are read as
 * int or float. Initialize fills a static dictionary with the finished objects once, and
 * GetInstance, HasInstance and Find read it.
 */
namespace GDSKit
{
	using UnityEngine;
	using System.Collections.Generic;

	public sealed class game_level
	{
		/// <summary>
		/// Field initializers create these lists per instance, so CreateInstance only appends to
		/// them. positions holds column 2, npc_positions holds column 4 and game_level_drop holds
		/// column 10.
		/// </summary>
		public List<int> positions = new List<int>();
		public List<int> npc_positions = new List<int>();
		public List<int> game_level_drop = new List<int>();

		/// <summary>
		/// Player formation entry from column 1, filled from its parts in the order general name,
		/// level, troop name, troop quantity.
		/// </summary>
		public class composed_game_level_unitformation
		{
			public string general_name;	// 我方武将名字
			public int general_level;	// 我方武将等级
			public string game_level_troops_name;	// 兵种
			public int game_level_troops_quantity;	// 兵种数量
		}

		/// <summary>
		/// Same four-part layout as the player formation, read from column 3.
		/// </summary>
		public class composed_game_level_npc_unitformation
		{
			public string npc_general_name;	// NPC武将名字
			public int npc_general_level;	// NPC武将等级
			public string npc_game_level_troops_name;	// NPC兵种
			public int npc_game_level_troops_quantity;	// NPC兵种数量
		}

		/// <summary>
		/// Two-part entry from column 9: type, then name.
		/// </summary>
		public class composed_game_level_display
		{
			public int display_type;	// 奖励类型
			public string display_name;	// 奖励内容
		}

		/// <summary>
		/// Entry from column 11 with three parts in the order type, name, quantity.
		/// composed_game_level_special_reward uses the same layout for column 12.
		/// </summary>
		public class composed_game_level_victory_reward
		{
			public int reward_type;	// 奖励类型
			public string reward_name;	// 奖励内容
			public int reward_quantity;	// 数量
		}

		public class composed_game_level_special_reward
		{
			public int reward_type;	// 奖励类型（0=装备碎片）
			public string reward_name;	// 奖励内容
			public int reward_quantity;	// 数量
		}

		/// <summary>
		/// Entry from column 13 with parts in the order npc, position, word.
		/// </summary>
		public class composed_game_level_fte
		{
			public string npc;	// NPC姓名
			public int position;	// NPC链接位置（0=头上）
			public int word;	// TASKID
		}

		public delegate bool game_levelFilter( game_level obj );
		private static Dictionary<string, game_level > _dict_ = new Dictionary<string, game_level>();
		private static bool _isInited_ = false;

		public static void Initialize(List<string[]> data)
		{
			if(_isInited_){
				return;
			}

			foreach(string[] row in data)
			{
				game_level newObj = CreateInstance(row);
				string key = newObj.GetKeyInDict();
				_dict_.Add(key, newObj);
			}

			_isInited_ = true;
		}

		private static game_level CreateInstance(string[] objArr)
		{
			game_level newObj = new game_level();
			newObj.level = CSVParser.GetAsInt(objArr[0]);
			string[] tempArrayForStruct = CSVParser.GetAsStructArray(objArr[1]);
			newObj.game_level_unitformation = new composed_game_level_unitformation[tempArrayForStruct.Length];
			// Each struct loop sizes its array to the entry count and reads parts by fixed index.
			// An entry with too few parts throws IndexOutOfRangeException, and Initialize stops
			// with the table still unmarked.
			for(int i = 0; i < tempArrayForStruct.Length; i++)
			{
				newObj.game_level_unitformation[i] = new composed_game_level_unitformation();
				string[] tempArray = CSVParser.GetAsMetaArray(tempArrayForStruct[i]);
				newObj.game_level_unitformation[i].general_name = string.Intern(CSVParser.GetAsString(tempArray[0]));
				newObj.game_level_unitformation[i].general_level = CSVParser.GetAsInt(tempArray[1]);
				newObj.game_level_unitformation[i].game_level_troops_name = string.Intern(CSVParser.GetAsString(tempArray[2]));
				newObj.game_level_unitformation[i].game_level_troops_quantity = CSVParser.GetAsInt(tempArray[3]);
			}
			// Each part of the list cell becomes one int in positions, keeping cell order; a cell
			// that splits into three parts adds three values.
			string[] tempArray1 = CSVParser.GetAsMetaArray(objArr[2]);
			foreach(var str in tempArray1)
			{
				newObj.positions.Add(CSVParser.GetAsInt(str));
			}
			string[] tempArrayForStruct2 = CSVParser.GetAsStructArray(objArr[3]);
			newObj.game_level_npc_unitformation = new composed_game_level_npc_unitformation[tempArrayForStruct2.Length];
			for(int i = 0; i < tempArrayForStruct2.Length; i++)
			{
				newObj.game_level_npc_unitformation[i] = new composed_game_level_npc_unitformation();
				string[] tempArray = CSVParser.GetAsMetaArray(tempArrayForStruct2[i]);
				newObj.game_level_npc_unitformation[i].npc_general_name = string.Intern(CSVParser.GetAsString(tempArray[0]));
				newObj.game_level_npc_unitformation[i].npc_general_level = CSVParser.GetAsInt(tempArray[1]);
				newObj.game_level_npc_unitformation[i].npc_game_level_troops_name = string.Intern(CSVParser.GetAsString(tempArray[2]));
				newObj.game_level_npc_unitformation[i].npc_game_level_troops_quantity = CSVParser.GetAsInt(tempArray[3]);
			}
			// Filled the same way from column 4, but into npc_positions, a list separate from
			// positions.
			string[] tempArray2 = CSVParser.GetAsMetaArray(objArr[4]);
			foreach(var str in tempArray2)
			{
				newObj.npc_positions.Add(CSVParser.GetAsInt(str));
			}
			// Columns 5 to 8 are read as float, while every other numeric column is read as int.
			newObj.exp_drop = CSVParser.GetAsFloat(objArr[5]);
			newObj.food_drop = CSVParser.GetAsFloat(objArr[6]);
			newObj.wood_drop = CSVParser.GetAsFloat(objArr[7]);
			newObj.sliver_drop = CSVParser.GetAsFloat(objArr[8]);
			string[] tempArrayForStruct5 = CSVParser.GetAsStructArray(objArr[9]);
			newObj.game_level_display = new composed_game_level_display[tempArrayForStruct5.Length];
			for(int i = 0; i < tempArrayForStruct5.Length; i++)
			{
				newObj.game_level_display[i] = new composed_game_level_display();
				string[] tempArray = CSVParser.GetAsMetaArray(tempArrayForStruct5[i]);
				newObj.game_level_display[i].display_type = CSVParser.GetAsInt(tempArray[0]);
				newObj.game_level_display[i].display_name = string.Intern(CSVParser.GetAsString(tempArray[1]));
			}
			// Column 10 is a plain number list, unlike the struct lists around it, so it is split
			// once and appended to game_level_drop.
			string[] tempArray3 = CSVParser.GetAsMetaArray(objArr[10]);
			foreach(var str in tempArray3)
			{
				newObj.game_level_drop.Add(CSVParser.GetAsInt(str));
			}
			string[] tempArrayForStruct7 = CSVParser.GetAsStructArray(objArr[11]);
			newObj.game_level_victory_reward = new composed_game_level_victory_reward[tempArrayForStruct7.Length];
			for(int i = 0; i < tempArrayForStruct7.Length; i++)
			{
				newObj.game_level_victory_reward[i] = new composed_game_level_victory_reward();
				string[] tempArray = CSVParser.GetAsMetaArray(tempArrayForStruct7[i]);
				newObj.game_level_victory_reward[i].reward_type = CSVParser.GetAsInt(tempArray[0]);
				newObj.game_level_victory_reward[i].reward_name = string.Intern(CSVParser.GetAsString(tempArray[1]));
				newObj.game_level_victory_reward[i].reward_quantity = CSVParser.GetAsInt(tempArray[2]);
			}
			string[] tempArrayForStruct8 = CSVParser.GetAsStructArray(objArr[12]);
			newObj.game_level_special_reward = new composed_game_level_special_reward[tempArrayForStruct8.Length];
			for(int i = 0; i < tempArrayForStruct8.Length; i++)
			{
				newObj.game_level_special_reward[i] = new composed_game_level_special_reward();
				string[] tempArray = CSVParser.GetAsMetaArray(tempArrayForStruct8[i]);
				newObj.game_level_special_reward[i].reward_type = CSVParser.GetAsInt(tempArray[0]);
				newObj.game_level_special_reward[i].reward_name = string.Intern(CSVParser.GetAsString(tempArray[1]));
				newObj.game_level_special_reward[i].reward_quantity = CSVParser.GetAsInt(tempArray[2]);
			}
			string[] tempArrayForStruct9 = CSVParser.GetAsStructArray(objArr[13]);
			newObj.game_level_fte = new composed_game_level_fte[tempArrayForStruct9.Length];
			for(int i = 0; i < tempArrayForStruct9.Length; i++)
			{
				newObj.game_level_fte[i] = new composed_game_level_fte();
				string[] tempArray = CSVParser.GetAsMetaArray(tempArrayForStruct9[i]);
				newObj.game_level_fte[i].npc = string.Intern(CSVParser.GetAsString(tempArray[0]));
				newObj.game_level_fte[i].position = CSVParser.GetAsInt(tempArray[1]);
				newObj.game_level_fte[i].word = CSVParser.GetAsInt(tempArray[2]);
			}
			// Last column, so a row needs all fifteen cells, indices 0 to 14, or reading it
			// throws.
			newObj.need_play_level = CSVParser.GetAsInt(objArr[14]);

			return newObj;
		}

		private string GetKeyInDict()
		{
			// Level 10 gives the key "10", the same string GetInstance and HasInstance build from
			// an int argument.
			string keyToUse = 			level.ToString();


			return keyToUse;
		}

		public static List<game_level> Find(game_levelFilter filter)
		{
			List<game_level> retVal = new List<game_level>();
			foreach(KeyValuePair<string, game_level> pair in _dict_)
			{
				// The filter runs once for every loaded level, and an empty table returns an empty
				// list without calling it.
				if(filter(pair.Value))
				{
					retVal.Add(pair.Value);
				}
			}

			return retVal;
		}

		public static bool HasInstance(int level)
		{
			string key = 			level.ToString();

			return _dict_.ContainsKey(key);
		}

		public static void AddInstance( game_level obj )
		{
			string key = obj.GetKeyInDict();

			if ( _dict_.ContainsKey(key) )
			{
				Debug.LogWarning("在名为game_level的GDS文件中已经存在: " + key);
				return;
			}

			_dict_.Add(key, obj);
		}

		public static game_level GetInstance(int level)
		{
			if(!_isInited_){
				return null;
			}
			string keyToUse = 			level.ToString();
			game_level retObj = null;
			// A level with no row throws, so callers unsure whether a level exists should call
			// HasInstance first.
			if(!_dict_.TryGetValue(keyToUse, out retObj))
			{
				throw new System.Exception("在名为game_level的GDS文件中没有发现key : " + keyToUse );
			}

			return retObj;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	

		public int level;
		public composed_game_level_unitformation[] game_level_unitformation;
		public composed_game_level_npc_unitformation[] game_level_npc_unitformation;
		public float exp_drop;
		public float food_drop;
		public float wood_drop;
		public float sliver_drop;
		public composed_game_level_display[] game_level_display;
		public composed_game_level_victory_reward[] game_level_victory_reward;
		public composed_game_level_special_reward[] game_level_special_reward;
		public composed_game_level_fte[] game_level_fte;
		public int need_play_level;
	}
}
