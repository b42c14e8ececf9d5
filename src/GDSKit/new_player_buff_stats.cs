/*
 * Holds new player buff rows in a static dictionary keyed by the string new_player_buff_id.
 * Initialize loads rows once through CreateInstance and sets the flag that GetInstance checks; the
 * other static members read or add to the dictionary at any time.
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
	public sealed class new_player_buff_stats
	{
		public string new_player_buff_id;
		public int buff_type;
		public int buff_id;
		public int buff_triggercondition;
		
		
		
		private static Dictionary<string, new_player_buff_stats> _dict_ = new Dictionary<string, new_player_buff_stats>();
		private static bool _isInited_ = false;
		
		/// <summary>
		/// Only the first call reads data; two rows with the same id make Dictionary.Add throw
		/// ArgumentException.
		/// </summary>
		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
				return;
			foreach(string[] obj in data)
			{
				new_player_buff_stats instance = (new_player_buff_stats)CreateInstance(obj);
				string key = instance.GetKeyInDict();
				_dict_.Add(key, instance);
			}	
			_isInited_ = true;
		}
		
		/// <summary>
		/// Column 0 is the interned string id and columns 1 to 3 are ints for type, buff id and
		/// trigger condition.
		/// </summary>
		private static new_player_buff_stats CreateInstance(string[] objArr)
		{
			return new new_player_buff_stats(){
				new_player_buff_id = string.Intern(CSVParser.GetAsString(objArr[0])),
				buff_type = CSVParser.GetAsInt(objArr[1]),
				buff_id = CSVParser.GetAsInt(objArr[2]),
				buff_triggercondition = CSVParser.GetAsInt(objArr[3])
			};
		}
		
		///<summary>
		///用于自定义查询方法的委托
		///</summary>
		public delegate bool new_player_buff_statsFilter(new_player_buff_stats obj);
		
		private string GetKeyInDict()
		{
			return new_player_buff_id.ToString();
		}
		
		///<summary>
		///使用自定义委托表达式来查询需要的对象
		///</summary>
		///<param name="filter">自定义委托表达式</param>
		///<returns>满足自定义委托表达式的对象，以列表的形式返回</returns>
		public static List<new_player_buff_stats> Find(new_player_buff_statsFilter filter)
		{
			List<new_player_buff_stats> result = new List<new_player_buff_stats>();
			foreach(KeyValuePair<string, new_player_buff_stats> kvPair in _dict_)
			{
				if(filter(kvPair.Value))
					result.Add(kvPair.Value);
			}
			return result;
		}

		/// <summary>
		/// Does not check the init flag; a null id throws NullReferenceException at ToString.
		/// </summary>
		public static bool HasInstance( string new_player_buff_id )
		{
			string key = new_player_buff_id.ToString();
			return _dict_.ContainsKey(key);
		}
		
		/// <summary>
		/// On a repeated id it logs a warning and keeps the existing entry.
		/// </summary>
		public static void AddInstance(new_player_buff_stats obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				UnityEngine.Debug.LogWarning("在名为"+"new_player_buff_stats"+"的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}

		/// <summary>
		/// Returns null before Initialize; after it an unknown id throws Exception with the id in
		/// the message.
		/// </summary>
		public static new_player_buff_stats GetInstance( string new_player_buff_id )
		{
			if(!_isInited_)
				return null;
			
			string key = new_player_buff_id.ToString();
			new_player_buff_stats result = null;
			if (!_dict_.TryGetValue(key, out result))
			{
				throw new Exception("在名为"+"new_player_buff_stats"+"的GDS文件中没有发现key : " + key );
			}
			return result;
		}
		public static int GetCount(){
			return _dict_.Count;
		}
	}
}
