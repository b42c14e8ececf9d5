/*
 * Stores stat rows for equipment, one equipment_upgrade for each pair of upgrade count and
 * quality, with seven more integer stat columns read in order. The key joins both integers with
 * "^". GetKeyInDict, HasInstance and GetInstance each rebuild this two-part string, so all three
 * must change together if the format changes. Initialize loads the rows once, and GetInstance
 * returns null before that and throws for a pair with no row.
 */
namespace GDSKit
{
	using UnityEngine;
	using System.Collections.Generic;

	public sealed class equipment_upgrade
	{
		public delegate bool equipment_upgradeFilter( equipment_upgrade obj );
		private static Dictionary<string, equipment_upgrade > _dict_ = new Dictionary<string, equipment_upgrade>();
		private static bool _isInited_ = false;

		public static void Initialize(List<string[]> data)
		{
			if(_isInited_){
				return;
			}

			foreach(string[] row in data)
			{
				equipment_upgrade newObj = CreateInstance(row);
				string key = newObj.GetKeyInDict();
				_dict_.Add(key, newObj);
			}

			_isInited_ = true;
		}

		private static equipment_upgrade CreateInstance(string[] objArr)
		{
			equipment_upgrade newObj = new equipment_upgrade();
			// Columns are read by fixed index 0 to 8, so a row needs at least nine cells or
			// IndexOutOfRangeException stops the load.
			newObj.equipment_upgrade_times = CSVParser.GetAsInt(objArr[0]);
			newObj.equipment_quality = CSVParser.GetAsInt(objArr[1]);
			newObj.equipment_attack = CSVParser.GetAsInt(objArr[2]);
			newObj.equipment_defense = CSVParser.GetAsInt(objArr[3]);
			newObj.equipment_life = CSVParser.GetAsInt(objArr[4]);
			newObj.equipment_hit = CSVParser.GetAsInt(objArr[5]);
			newObj.equipment_dodge = CSVParser.GetAsInt(objArr[6]);
			newObj.equipment_crit = CSVParser.GetAsInt(objArr[7]);
			newObj.equipment_leadership = CSVParser.GetAsInt(objArr[8]);

			return newObj;
		}

		private string GetKeyInDict()
		{
			// For times 12 and quality 3 the key is "12^3". The separator keeps it distinct from
			// times 1 and quality 23, which gives "1^23", because an int's digits and minus sign
			// never include "^".
			string keyToUse = 			equipment_upgrade_times.ToString() + "^" +
			equipment_quality.ToString();


			return keyToUse;
		}

		public static List<equipment_upgrade> Find(equipment_upgradeFilter filter)
		{
			List<equipment_upgrade> retVal = new List<equipment_upgrade>();
			foreach(KeyValuePair<string, equipment_upgrade> pair in _dict_)
			{
				if(filter(pair.Value))
				{
					retVal.Add(pair.Value);
				}
			}

			return retVal;
		}

		public static bool HasInstance(int equipment_upgrade_times, int equipment_quality)
		{
			// Argument order matters: HasInstance(3, 12) builds "3^12", a different key from the
			// row with times 12 and quality 3.
			string key = 			equipment_upgrade_times.ToString() + "^" +
			equipment_quality.ToString();

			return _dict_.ContainsKey(key);
		}

		public static void AddInstance( equipment_upgrade obj )
		{
			string key = obj.GetKeyInDict();

			if ( _dict_.ContainsKey(key) )
			{
				Debug.LogWarning("在名为equipment_upgrade的GDS文件中已经存在: " + key);
				return;
			}

			_dict_.Add(key, obj);
		}

		public static equipment_upgrade GetInstance(int equipment_upgrade_times, int equipment_quality)
		{
			if(!_isInited_){
				return null;
			}
			string keyToUse = 			equipment_upgrade_times.ToString() + "^" +
			equipment_quality.ToString();
			equipment_upgrade retObj = null;
			if(!_dict_.TryGetValue(keyToUse, out retObj))
			{
				throw new System.Exception("在名为equipment_upgrade的GDS文件中没有发现key : " + keyToUse );
			}

			return retObj;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	

		public int equipment_upgrade_times;
		public int equipment_quality;
		public int equipment_attack;
		public int equipment_defense;
		public int equipment_life;
		public int equipment_hit;
		public int equipment_dodge;
		public int equipment_crit;
		public int equipment_leadership;
	}
}
