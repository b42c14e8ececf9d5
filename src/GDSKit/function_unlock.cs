/*
 * Maps each unlockable function name to two integer requirements, player_level and game_level,
 * read from a three-column table. Initialize stores the rows once in a static dictionary keyed by
 * the interned unlock_function string. GetInstance returns null before loading and throws for an
 * unknown name. HasInstance answers without throwing for any unknown non-null name.
 */
namespace GDSKit
{
	using UnityEngine;
	using System.Collections.Generic;

	public sealed class function_unlock
	{
		public delegate bool function_unlockFilter( function_unlock obj );
		private static Dictionary<string, function_unlock > _dict_ = new Dictionary<string, function_unlock>();
		private static bool _isInited_ = false;

		public static void Initialize(List<string[]> data)
		{
			if(_isInited_){
				return;
			}

			foreach(string[] row in data)
			{
				function_unlock newObj = CreateInstance(row);
				string key = newObj.GetKeyInDict();
				_dict_.Add(key, newObj);
			}

			_isInited_ = true;
		}

		private static function_unlock CreateInstance(string[] objArr)
		{
			function_unlock newObj = new function_unlock();
			// The name doubles as the dictionary key, so two rows with the same name make
			// Initialize throw ArgumentException.
			newObj.unlock_function = string.Intern(CSVParser.GetAsString(objArr[0]));
			newObj.player_level = CSVParser.GetAsInt(objArr[1]);
			newObj.game_level = CSVParser.GetAsInt(objArr[2]);

			return newObj;
		}

		private string GetKeyInDict()
		{
			string keyToUse = 			unlock_function.ToString();


			return keyToUse;
		}

		public static List<function_unlock> Find(function_unlockFilter filter)
		{
			List<function_unlock> retVal = new List<function_unlock>();
			foreach(KeyValuePair<string, function_unlock> pair in _dict_)
			{
				if(filter(pair.Value))
				{
					retVal.Add(pair.Value);
				}
			}

			return retVal;
		}

		/// <summary>
		/// Call this before GetInstance to avoid the exception for a name with no row. It works
		/// whether or not Initialize has run.
		/// </summary>
		public static bool HasInstance(string unlock_function)
		{
			string key = 			unlock_function.ToString();

			return _dict_.ContainsKey(key);
		}

		public static void AddInstance( function_unlock obj )
		{
			string key = obj.GetKeyInDict();

			if ( _dict_.ContainsKey(key) )
			{
				Debug.LogWarning("在名为function_unlock的GDS文件中已经存在: " + key);
				return;
			}

			_dict_.Add(key, obj);
		}

		public static function_unlock GetInstance(string unlock_function)
		{
			if(!_isInited_){
				return null;
			}
			string keyToUse = 			unlock_function.ToString();
			function_unlock retObj = null;
			if(!_dict_.TryGetValue(keyToUse, out retObj))
			{
				throw new System.Exception("在名为function_unlock的GDS文件中没有发现key : " + keyToUse );
			}

			return retObj;
		}

		/// <summary>
		/// Includes entries added by AddInstance, so the count can exceed the number of loaded
		/// rows.
		/// </summary>
		public static int GetCount()
		{
			return _dict_.Count;
		}
	

		public string unlock_function;
		public int player_level;
		public int game_level;
	}
}
