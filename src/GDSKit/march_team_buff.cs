/*
 * Loads march team buff rows into a static dictionary keyed by march_team_buff_id and serves them
 * by that id. Initialize parses each row once through CreateInstance and sets the flag that
 * GetInstance checks, while AddInstance, HasInstance, Find and GetCount use the dictionary whether
 * or not that flag is set.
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
	public sealed class march_team_buff
	{
		public string march_team_buff_id;
		public string march_team_buff_condition;
		public int march_team_buff_condition_target;
		public string march_team_buff_condition_attr;
		public string march_team_buff_effect;
		public int march_team_buff_effect_target;
		public string march_team_buff_effect_attr;
		public float march_team_buff_value;
		
		
		
		private static Dictionary<string, march_team_buff> _dict_ = new Dictionary<string, march_team_buff>();
		private static bool _isInited_ = false;
		
		/// <summary>
		/// Later calls return without reading data. Two rows with the same id make Dictionary.Add
		/// throw ArgumentException before the flag is set.
		/// </summary>
		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
				return;
			foreach(string[] obj in data)
			{
				march_team_buff instance = (march_team_buff)CreateInstance(obj);
				string key = instance.GetKeyInDict();
				_dict_.Add(key, instance);
			}	
			_isInited_ = true;
		}
		
		/// <summary>
		/// Reads eight columns by position, 0 to 7; column 7 is parsed as a float, columns 2 and 5
		/// as ints, and every string column is interned.
		/// </summary>
		private static march_team_buff CreateInstance(string[] objArr)
		{
			return new march_team_buff(){
				march_team_buff_id = string.Intern(CSVParser.GetAsString(objArr[0])),
				march_team_buff_condition = string.Intern(CSVParser.GetAsString(objArr[1])),
				march_team_buff_condition_target = CSVParser.GetAsInt(objArr[2]),
				march_team_buff_condition_attr = string.Intern(CSVParser.GetAsString(objArr[3])),
				march_team_buff_effect = string.Intern(CSVParser.GetAsString(objArr[4])),
				march_team_buff_effect_target = CSVParser.GetAsInt(objArr[5]),
				march_team_buff_effect_attr = string.Intern(CSVParser.GetAsString(objArr[6])),
				march_team_buff_value = CSVParser.GetAsFloat(objArr[7])
			};
		}
		
		///<summary>
		///用于自定义查询方法的委托
		///</summary>
		public delegate bool march_team_buffFilter(march_team_buff obj);
		
		private string GetKeyInDict()
		{
			return march_team_buff_id.ToString();
		}
		
		///<summary>
		///使用自定义委托表达式来查询需要的对象
		///</summary>
		///<param name="filter">自定义委托表达式</param>
		///<returns>满足自定义委托表达式的对象，以列表的形式返回</returns>
		public static List<march_team_buff> Find(march_team_buffFilter filter)
		{
			List<march_team_buff> result = new List<march_team_buff>();
			foreach(KeyValuePair<string, march_team_buff> kvPair in _dict_)
			{
				if(filter(kvPair.Value))
					result.Add(kvPair.Value);
			}
			return result;
		}

		public static bool HasInstance( string march_team_buff_id )
		{
			string key = march_team_buff_id.ToString();
			return _dict_.ContainsKey(key);
		}
		
		/// <summary>
		/// A repeated id only logs a warning; the first object stored under that id stays.
		/// </summary>
		public static void AddInstance(march_team_buff obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				UnityEngine.Debug.LogWarning("在名为"+"march_team_buff"+"的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}

		/// <summary>
		/// Before Initialize the result is null; afterwards an unknown id throws Exception rather
		/// than returning null.
		/// </summary>
		public static march_team_buff GetInstance( string march_team_buff_id )
		{
			if(!_isInited_)
				return null;
			
			string key = march_team_buff_id.ToString();
			march_team_buff result = null;
			if (!_dict_.TryGetValue(key, out result))
			{
				throw new Exception("在名为"+"march_team_buff"+"的GDS文件中没有发现key : " + key );
			}
			return result;
		}
		public static int GetCount(){
			return _dict_.Count;
		}
	}
}
