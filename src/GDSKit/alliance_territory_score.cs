using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
	/// <summary>
	/// alliance territory score entity.
	/// </summary>
	public sealed class alliance_territory_score
	{
		/// <summary>
		/// Territory scores keyed by territory_building_name, compared ordinally and
		/// case-sensitively by the default string comparer.
		/// </summary>
		private static Dictionary< string, alliance_territory_score > _dict_ = new Dictionary< string, alliance_territory_score >();
		
		private static bool _isInited_ = false;
		
		public delegate bool alliance_territory_scoreFilter(alliance_territory_score obj);
		
		public string territory_building_name;

		public int territory_building_score;

		/// <summary>
		/// Initialize with the specified data.
		/// </summary>
		/// <param name="data">Data.</param>
		public static void Initialize(List< string[] > data)
		{
			// Later calls return without touching the loaded rows.
			if (_isInited_)
			{
				return;
			}

			// A building name repeated in the sheet makes Add throw and ends the load early.
			foreach (string[] objArr in data)
			{
				//1 create instance
				alliance_territory_score obj = CreateInstance(objArr);
				//2 get instance key in dictionary
				string dictKey = obj.GetKeyInDict();
				//3 store instance in dictionary
				_dict_.Add(dictKey, obj);
			}
			
			// Set only once all rows are stored. A throwing row leaves it false, with the earlier
			// rows present.
			_isInited_ = true;
		}
		
		/// <summary>
		/// Creates the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		/// <param name="objArr">Object arr.</param>
		private static alliance_territory_score CreateInstance(string[] objArr)
		{
			
			// Two cells by position: 0 building name, 1 score.
			alliance_territory_score obj = new alliance_territory_score();
			
			//territory_building_name String
			
			
			obj.territory_building_name = string.Intern(CSVParser.GetAsString(objArr[0]));
			
			//territory_building_score Int32
			
			
			obj.territory_building_score = CSVParser.GetAsInt(objArr[1]);
			
			
			return obj;
		}
		
		/// <summary>
		/// Gets the key in dictionary.
		/// </summary>
		/// <returns>The key in dictionary.</returns>
		private string GetKeyInDict()
		{
			// A null name throws NullReferenceException, so every row needs a name.
			return territory_building_name.ToString();
		}
		
		/// <summary>
		/// Find the specified filter.
		/// </summary>
		/// <param name="filter">Filter.</param>
		public static List< alliance_territory_score > Find(alliance_territory_scoreFilter filter)
		{
			List< alliance_territory_score > retList = new List< alliance_territory_score >();
			// Returns a new list of the stored objects. Their order is not defined.
			foreach (KeyValuePair< string, alliance_territory_score > kvp in _dict_)
			{
				if (filter(kvp.Value))
				{
					retList.Add(kvp.Value);
				}
			}
			return retList;
		}
		
						
		/// <summary>
		/// Determines whether this instance has instance the specified territory_building_name.
		/// </summary>
		/// <returns><c>true</c> if this instance has instance the specified territory_building_name; otherwise, <c>false</c>.</returns>
		/// <param name="territory_building_name">Territory building name.</param>		
		public static bool HasInstance(string territory_building_name)
		{
			// A null argument throws rather than returning false. Before loading, every name gives
			// false.
			string dictKey = territory_building_name.ToString();
			return _dict_.ContainsKey(dictKey);
		}
		
						
		/// <summary>
		/// Adds the instance.
		/// </summary>
		/// <param name="obj">Object.</param>
		public static void AddInstance(alliance_territory_score obj)
		{
			string dictKey  = obj.GetKeyInDict();
			
			// A duplicate name is rejected with a warning, and the existing row stays.
			if (_dict_.ContainsKey(dictKey))
			{
				Debug.LogWarning("在名为alliance_territory_score的GDS文件中已经存在: "+dictKey);
				return;
			}
			
			_dict_.Add(dictKey, obj);
		}
		
						
		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		/// <param name="territory_building_name">Territory building name.</param>		
		public static alliance_territory_score GetInstance(string territory_building_name)
		{
			// Null before Initialize. After it, an unknown name throws instead of returning null.
			if (!_isInited_)
			{
				return null;
			}

			string dictKey = territory_building_name.ToString();
			alliance_territory_score obj = null;
			if (!_dict_.TryGetValue(dictKey, out obj))
			{
				throw new Exception("在名为alliance_territory_score的GDS文件中没有发现key : "+dictKey);
			}
			return obj;
		}
		
		
		/// <summary>
		/// Gets the count.
		/// </summary>
		/// <returns>The count.</returns>
		public static int GetCount()
		{
			return _dict_.Count;
		}
		
	}
}
