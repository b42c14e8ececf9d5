/*
 * Keeps monster stat rows in a static dictionary keyed by monster_name. Initialize builds each
 * object from a row through CreateInstance and then sets the flag that GetInstance requires, while
 * AddInstance, HasInstance, Find and GetCount work on the dictionary regardless of that flag.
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
	public sealed class monster_stats
	{
		public string monster_name;
		public int ishuman;
		public string monster_type;
		public int attack;
		public int defense;
		public int life;
		public int range;
		public int attack_speed;
		public float monster_hit_rate;
		public float monster_dodge_rate;
		public float monster_crit_rate;
		public int monster_impale;
		public int move;
		public int monster_fly_speed;
		public int power;
		
		
		
		private static Dictionary<string, monster_stats> _dict_ = new Dictionary<string, monster_stats>();
		private static bool _isInited_ = false;
		
		/// <summary>
		/// Only the first call reads data. Since the name is the key, two rows with one name make
		/// Dictionary.Add throw ArgumentException and leave the flag false.
		/// </summary>
		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
				return;
			foreach(string[] obj in data)
			{
				monster_stats instance = (monster_stats)CreateInstance(obj);
				string key = instance.GetKeyInDict();
				_dict_.Add(key, instance);
			}	
			_isInited_ = true;
		}
		
		/// <summary>
		/// Needs fifteen cells, read by position 0 to 14; the hit, dodge and crit rates are parsed
		/// as floats, the other numbers as ints, and the two strings are interned.
		/// </summary>
		private static monster_stats CreateInstance(string[] objArr)
		{
			return new monster_stats(){
				monster_name = string.Intern(CSVParser.GetAsString(objArr[0])),
				ishuman = CSVParser.GetAsInt(objArr[1]),
				monster_type = string.Intern(CSVParser.GetAsString(objArr[2])),
				attack = CSVParser.GetAsInt(objArr[3]),
				defense = CSVParser.GetAsInt(objArr[4]),
				life = CSVParser.GetAsInt(objArr[5]),
				range = CSVParser.GetAsInt(objArr[6]),
				attack_speed = CSVParser.GetAsInt(objArr[7]),
				monster_hit_rate = CSVParser.GetAsFloat(objArr[8]),
				monster_dodge_rate = CSVParser.GetAsFloat(objArr[9]),
				monster_crit_rate = CSVParser.GetAsFloat(objArr[10]),
				monster_impale = CSVParser.GetAsInt(objArr[11]),
				move = CSVParser.GetAsInt(objArr[12]),
				monster_fly_speed = CSVParser.GetAsInt(objArr[13]),
				power = CSVParser.GetAsInt(objArr[14])
			};
		}
		
		///<summary>
		///用于自定义查询方法的委托
		///</summary>
		public delegate bool monster_statsFilter(monster_stats obj);
		
		private string GetKeyInDict()
		{
			return monster_name.ToString();
		}
		
		///<summary>
		///使用自定义委托表达式来查询需要的对象
		///</summary>
		///<param name="filter">自定义委托表达式</param>
		///<returns>满足自定义委托表达式的对象，以列表的形式返回</returns>
		public static List<monster_stats> Find(monster_statsFilter filter)
		{
			List<monster_stats> result = new List<monster_stats>();
			foreach(KeyValuePair<string, monster_stats> kvPair in _dict_)
			{
				if(filter(kvPair.Value))
					result.Add(kvPair.Value);
			}
			return result;
		}

		/// <summary>
		/// Ignores the init flag; passing null throws NullReferenceException at ToString.
		/// </summary>
		public static bool HasInstance( string monster_name )
		{
			string key = monster_name.ToString();
			return _dict_.ContainsKey(key);
		}
		
		/// <summary>
		/// A name already present is logged as a warning and the stored object stays unchanged.
		/// </summary>
		public static void AddInstance(monster_stats obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				UnityEngine.Debug.LogWarning("在名为"+"monster_stats"+"的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}

		/// <summary>
		/// Null before Initialize; after it, a name not in the table throws Exception with that
		/// name in the message.
		/// </summary>
		public static monster_stats GetInstance( string monster_name )
		{
			if(!_isInited_)
				return null;
			
			string key = monster_name.ToString();
			monster_stats result = null;
			if (!_dict_.TryGetValue(key, out result))
			{
				throw new Exception("在名为"+"monster_stats"+"的GDS文件中没有发现key : " + key );
			}
			return result;
		}
		public static int GetCount(){
			return _dict_.Count;
		}
	}
}
