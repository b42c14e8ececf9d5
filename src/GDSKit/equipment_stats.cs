/*
 * Keeps one equipment_stats per quality value, built from four integer columns. Each is stored in
 * a static dictionary whose key is that quality turned into a string. Initialize fills it once.
 * The lookup methods take an int and convert it the same way, so GetKeyInDict and the ToString
 * calls in HasInstance and GetInstance must agree for lookups to hit. GetInstance returns null
 * before loading and throws when a quality has no row.
 */
namespace GDSKit
{
	using UnityEngine;
	using System.Collections.Generic;

	public sealed class equipment_stats
	{
		public delegate bool equipment_statsFilter( equipment_stats obj );
		private static Dictionary<string, equipment_stats > _dict_ = new Dictionary<string, equipment_stats>();
		private static bool _isInited_ = false;

		public static void Initialize(List<string[]> data)
		{
			if(_isInited_){
				return;
			}

			foreach(string[] row in data)
			{
				equipment_stats newObj = CreateInstance(row);
				string key = newObj.GetKeyInDict();
				_dict_.Add(key, newObj);
			}

			_isInited_ = true;
		}

		private static equipment_stats CreateInstance(string[] objArr)
		{
			equipment_stats newObj = new equipment_stats();
			newObj.equipment_quality = CSVParser.GetAsInt(objArr[0]);
			newObj.equipment_provider_exp = CSVParser.GetAsInt(objArr[1]);
			newObj.equipment_smelt_need_silver = CSVParser.GetAsInt(objArr[2]);
			newObj.equipment_exchange_fragment = CSVParser.GetAsInt(objArr[3]);

			return newObj;
		}

		private string GetKeyInDict()
		{
			// For quality 3 the key is "3". Two rows with the same quality collide and make
			// Initialize throw.
			string keyToUse = 			equipment_quality.ToString();


			return keyToUse;
		}

		public static List<equipment_stats> Find(equipment_statsFilter filter)
		{
			List<equipment_stats> retVal = new List<equipment_stats>();
			foreach(KeyValuePair<string, equipment_stats> pair in _dict_)
			{
				if(filter(pair.Value))
				{
					retVal.Add(pair.Value);
				}
			}

			return retVal;
		}

		public static bool HasInstance(int equipment_quality)
		{
			string key = 			equipment_quality.ToString();

			return _dict_.ContainsKey(key);
		}

		public static void AddInstance( equipment_stats obj )
		{
			string key = obj.GetKeyInDict();

			// A duplicate only logs a warning and the existing entry stays, so AddInstance never
			// replaces a loaded row.
			if ( _dict_.ContainsKey(key) )
			{
				Debug.LogWarning("在名为equipment_stats的GDS文件中已经存在: " + key);
				return;
			}

			_dict_.Add(key, obj);
		}

		public static equipment_stats GetInstance(int equipment_quality)
		{
			if(!_isInited_){
				return null;
			}
			string keyToUse = 			equipment_quality.ToString();
			equipment_stats retObj = null;
			if(!_dict_.TryGetValue(keyToUse, out retObj))
			{
				throw new System.Exception("在名为equipment_stats的GDS文件中没有发现key : " + keyToUse );
			}

			return retObj;
		}

		public static int GetCount()
		{
			// Counts rows from Initialize plus any entries added through AddInstance.
			return _dict_.Count;
		}
	

		public int equipment_quality;
		public int equipment_provider_exp;
		public int equipment_smelt_need_silver;
		public int equipment_exchange_fragment;
	}
}
