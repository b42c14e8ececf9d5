/*
 * Maps a string key to a float value from a two-column table, kept in a static dictionary that
 * Initialize fills once and GetInstance reads only after that.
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
	public sealed class multiplier
	{
		public string key;
		public float value;
		
		
		
		private static Dictionary<string, multiplier> _dict_ = new Dictionary<string, multiplier>();
		private static bool _isInited_ = false;
		
		/// <summary>
		/// Repeated calls do nothing; a key appearing twice in the rows makes Dictionary.Add throw
		/// ArgumentException.
		/// </summary>
		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
				return;
			foreach(string[] obj in data)
			{
				multiplier instance = (multiplier)CreateInstance(obj);
				string key = instance.GetKeyInDict();
				_dict_.Add(key, instance);
			}	
			_isInited_ = true;
		}
		
		/// <summary>
		/// Column 0 becomes the interned key and column 1 the float value.
		/// </summary>
		private static multiplier CreateInstance(string[] objArr)
		{
			return new multiplier(){
				key = string.Intern(CSVParser.GetAsString(objArr[0])),
				value = CSVParser.GetAsFloat(objArr[1])
			};
		}
		
		///<summary>
		///用于自定义查询方法的委托
		///</summary>
		public delegate bool multiplierFilter(multiplier obj);
		
		private string GetKeyInDict()
		{
			return key.ToString();
		}
		
		///<summary>
		///使用自定义委托表达式来查询需要的对象
		///</summary>
		///<param name="filter">自定义委托表达式</param>
		///<returns>满足自定义委托表达式的对象，以列表的形式返回</returns>
		public static List<multiplier> Find(multiplierFilter filter)
		{
			List<multiplier> result = new List<multiplier>();
			foreach(KeyValuePair<string, multiplier> kvPair in _dict_)
			{
				if(filter(kvPair.Value))
					result.Add(kvPair.Value);
			}
			return result;
		}

		/// <summary>
		/// The local is named dictKey because the parameter already uses the name key; a null
		/// argument throws at ToString.
		/// </summary>
		public static bool HasInstance( string key )
		{
			string dictKey = key.ToString();
			return _dict_.ContainsKey(dictKey);
		}
		
		/// <summary>
		/// Keeps the first object for a key and only logs a warning on a repeat.
		/// </summary>
		public static void AddInstance(multiplier obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				UnityEngine.Debug.LogWarning("在名为"+"multiplier"+"的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}

		/// <summary>
		/// Returns null before Initialize; afterwards a missing key throws Exception naming it.
		/// </summary>
		public static multiplier GetInstance( string key )
		{
			if(!_isInited_)
				return null;
			
			string dictKey = key.ToString();
			multiplier result = null;
			if (!_dict_.TryGetValue(dictKey, out result))
			{
				throw new Exception("在名为"+"multiplier"+"的GDS文件中没有发现key : " + dictKey );
			}
			return result;
		}
		public static int GetCount(){
			return _dict_.Count;
		}
	}
}
