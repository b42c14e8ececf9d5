/*
 * Keeps new player area rows in a static dictionary keyed by new_player_areas_id as decimal text.
 * Initialize fills it once through CreateInstance and sets the flag GetInstance needs;
 * AddInstance, HasInstance, Find and GetCount use the dictionary without that flag.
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
	public sealed class new_player_areas
	{
		public int new_player_areas_id;
		public int camp_type;
		public int startx;
		public int starty;
		public int endx;
		public int endy;
		public int index;
		
		
		
		private static Dictionary<string, new_player_areas> _dict_ = new Dictionary<string, new_player_areas>();
		private static bool _isInited_ = false;
		
		/// <summary>
		/// Later calls return at once; an id repeated in the rows makes Dictionary.Add throw
		/// ArgumentException before the flag is set.
		/// </summary>
		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
				return;
			foreach(string[] obj in data)
			{
				new_player_areas instance = (new_player_areas)CreateInstance(obj);
				string key = instance.GetKeyInDict();
				_dict_.Add(key, instance);
			}	
			_isInited_ = true;
		}
		
		/// <summary>
		/// Reads seven int columns by position: id, camp type, start x and y, end x and y, and
		/// index.
		/// </summary>
		private static new_player_areas CreateInstance(string[] objArr)
		{
			return new new_player_areas(){
				new_player_areas_id = CSVParser.GetAsInt(objArr[0]),
				camp_type = CSVParser.GetAsInt(objArr[1]),
				startx = CSVParser.GetAsInt(objArr[2]),
				starty = CSVParser.GetAsInt(objArr[3]),
				endx = CSVParser.GetAsInt(objArr[4]),
				endy = CSVParser.GetAsInt(objArr[5]),
				index = CSVParser.GetAsInt(objArr[6])
			};
		}
		
		///<summary>
		///用于自定义查询方法的委托
		///</summary>
		public delegate bool new_player_areasFilter(new_player_areas obj);
		
		private string GetKeyInDict()
		{
			return new_player_areas_id.ToString();
		}
		
		///<summary>
		///使用自定义委托表达式来查询需要的对象
		///</summary>
		///<param name="filter">自定义委托表达式</param>
		///<returns>满足自定义委托表达式的对象，以列表的形式返回</returns>
		public static List<new_player_areas> Find(new_player_areasFilter filter)
		{
			List<new_player_areas> result = new List<new_player_areas>();
			foreach(KeyValuePair<string, new_player_areas> kvPair in _dict_)
			{
				if(filter(kvPair.Value))
					result.Add(kvPair.Value);
			}
			return result;
		}

		public static bool HasInstance( int new_player_areas_id )
		{
			string key = new_player_areas_id.ToString();
			return _dict_.ContainsKey(key);
		}
		
		/// <summary>
		/// A repeated id logs a warning and leaves the first object stored.
		/// </summary>
		public static void AddInstance(new_player_areas obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				UnityEngine.Debug.LogWarning("在名为"+"new_player_areas"+"的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}

		/// <summary>
		/// For id 12 the key is "12". Null before Initialize; afterwards an id with no row throws
		/// Exception.
		/// </summary>
		public static new_player_areas GetInstance( int new_player_areas_id )
		{
			if(!_isInited_)
				return null;
			
			string key = new_player_areas_id.ToString();
			new_player_areas result = null;
			if (!_dict_.TryGetValue(key, out result))
			{
				throw new Exception("在名为"+"new_player_areas"+"的GDS文件中没有发现key : " + key );
			}
			return result;
		}
		public static int GetCount(){
			return _dict_.Count;
		}
	}
}
