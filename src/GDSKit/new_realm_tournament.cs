/*
 * Holds tournament reward bands in a static dictionary keyed by tournament_type and start_rank
 * joined with "^". Initialize builds each band once through CreateInstance and sets the flag
 * GetInstance checks; HasInstance and GetInstance rebuild the same joined key from their two ints,
 * so both must match the format in GetKeyInDict.
 */
namespace GDSKit
{
	using UnityEngine;
	using System;
	using Object = System.Object;
	using System.Collections.Generic;

	/// <summary>
	/// This class should be auto generated.
	/// </summary>
	public sealed class new_realm_tournament
	{
		public int tournament_type;
		public int start_rank;
		public int end_rank;
		public composed_rewards[] rewards;
		
		
		
		private static Dictionary<string, new_realm_tournament> _dict_ = new Dictionary<string, new_realm_tournament>();
		private static bool _isInited_ = false;
		
		/// <summary>
		/// One-shot; two rows sharing type and start rank make Dictionary.Add throw
		/// ArgumentException, whatever their end_rank.
		/// </summary>
		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
				return;
			foreach(string[] obj in data)
			{
				new_realm_tournament instance = (new_realm_tournament)CreateInstance(obj);
				string key = instance.GetKeyInDict();
				_dict_.Add(key, instance);
			}	
			_isInited_ = true;
		}
		
		/// <summary>
		/// Columns 0 to 2 are ints; column 3 is a list whose entries are each split into type, id
		/// and number, so each entry must yield at least three parts.
		/// </summary>
		private static new_realm_tournament CreateInstance(string[] objArr)
		{
			new_realm_tournament obj = new new_realm_tournament();
			obj.tournament_type = CSVParser.GetAsInt(objArr[0]);
			obj.start_rank = CSVParser.GetAsInt(objArr[1]);
			obj.end_rank = CSVParser.GetAsInt(objArr[2]);
			string[] tempArr3 = CSVParser.GetAsStructArray(objArr[3]);
			obj.rewards = new composed_rewards[tempArr3.Length];
			for (int index0 = 0; index0 < tempArr3.Length; index0++)
			{
				var obj0 = new composed_rewards();
				string[] tempArr4 = CSVParser.GetAsMetaArray(tempArr3[index0]);
				obj0.type = CSVParser.GetAsInt(tempArr4[0]);
				obj0.id = string.Intern(CSVParser.GetAsString(tempArr4[1]));
				obj0.number = CSVParser.GetAsInt(tempArr4[2]);
				obj.rewards[index0] = obj0;
			}
			
			return obj;
		}
		public class composed_rewards
		{
			public int type;
			public string id;
			public int number;
		}
		
		///<summary>
		///用于自定义查询方法的委托
		///</summary>
		public delegate bool new_realm_tournamentFilter(new_realm_tournament obj);
		
		/// <summary>
		/// Type 2 with start rank 11 gives "2^11"; end_rank is not part of the key, so a lookup
		/// needs the exact start rank of a band, not any rank inside it.
		/// </summary>
		private string GetKeyInDict()
		{
			return tournament_type.ToString() + "^" + start_rank.ToString();
		}
		
		///<summary>
		///使用自定义委托表达式来查询需要的对象
		///</summary>
		///<param name="filter">自定义委托表达式</param>
		///<returns>满足自定义委托表达式的对象，以列表的形式返回</returns>
		public static List<new_realm_tournament> Find(new_realm_tournamentFilter filter)
		{
			List<new_realm_tournament> result = new List<new_realm_tournament>();
			foreach(KeyValuePair<string, new_realm_tournament> kvPair in _dict_)
			{
				if(filter(kvPair.Value))
					result.Add(kvPair.Value);
			}
			return result;
		}

		public static bool HasInstance( int tournament_type, int start_rank )
		{
			string key = tournament_type.ToString() + "^" + start_rank.ToString();
			return _dict_.ContainsKey(key);
		}
		
		/// <summary>
		/// A band whose key is already present only logs a warning.
		/// </summary>
		public static void AddInstance(new_realm_tournament obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				UnityEngine.Debug.LogWarning("在名为"+"new_realm_tournament"+"的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}

		/// <summary>
		/// Null before Initialize; afterwards a type and start rank pair with no row throws
		/// Exception naming the joined key.
		/// </summary>
		public static new_realm_tournament GetInstance( int tournament_type, int start_rank )
		{
			if(!_isInited_)
				return null;
			
			string key = tournament_type.ToString() + "^" + start_rank.ToString();
			new_realm_tournament result = null;
			if (!_dict_.TryGetValue(key, out result))
			{
				throw new Exception("在名为"+"new_realm_tournament"+"的GDS文件中没有发现key : " + key );
			}
			return result;
		}
		public static int GetCount(){
			return _dict_.Count;
		}
	}
}
