/*
 * Loads pool tables in which each row gives an integer pond id and a column holding a list of
 * weighted entries, parsed into composed_equipment_pond objects. CreateInstance splits that column
 * into entries with CSVParser.GetAsStructArray, then splits each entry into fields with
 * GetAsMetaArray and reads them by fixed position. The resulting objects live in a static
 * dictionary keyed by the id as a string. Initialize fills it once, and GetInstance, HasInstance
 * and Find read it.
 */
namespace GDSKit
{
	using UnityEngine;
	using System.Collections.Generic;

	public sealed class equipment_table_pond
	{

		/// <summary>
		/// One pool entry, filled from the three parts of an entry in the order type, id, weight.
		/// </summary>
		public class composed_equipment_pond
		{
			public int pond_type;	// 类型(0=装备1=碎片)
			public int pond_id;	// 道具ID或者偏移
			public int pond_weight;	// 权重
		}

		public delegate bool equipment_table_pondFilter( equipment_table_pond obj );
		private static Dictionary<string, equipment_table_pond > _dict_ = new Dictionary<string, equipment_table_pond>();
		private static bool _isInited_ = false;

		public static void Initialize(List<string[]> data)
		{
			if(_isInited_){
				return;
			}

			foreach(string[] row in data)
			{
				equipment_table_pond newObj = CreateInstance(row);
				string key = newObj.GetKeyInDict();
				_dict_.Add(key, newObj);
			}

			_isInited_ = true;
		}

		private static equipment_table_pond CreateInstance(string[] objArr)
		{
			equipment_table_pond newObj = new equipment_table_pond();
			newObj.equipment_pond_id = CSVParser.GetAsInt(objArr[0]);
			string[] tempArrayForStruct = CSVParser.GetAsStructArray(objArr[1]);
			// The array length equals the number of entries the split produced. Each slot gets a
			// fresh object before its fields are set.
			newObj.equipment_pond = new composed_equipment_pond[tempArrayForStruct.Length];
			for(int i = 0; i < tempArrayForStruct.Length; i++)
			{
				newObj.equipment_pond[i] = new composed_equipment_pond();
				string[] tempArray = CSVParser.GetAsMetaArray(tempArrayForStruct[i]);
				// An entry with fewer than three parts throws IndexOutOfRangeException, which
				// aborts the whole Initialize call.
				newObj.equipment_pond[i].pond_type = CSVParser.GetAsInt(tempArray[0]);
				newObj.equipment_pond[i].pond_id = CSVParser.GetAsInt(tempArray[1]);
				newObj.equipment_pond[i].pond_weight = CSVParser.GetAsInt(tempArray[2]);
			}

			return newObj;
		}

		private string GetKeyInDict()
		{
			string keyToUse = 			equipment_pond_id.ToString();


			return keyToUse;
		}

		public static List<equipment_table_pond> Find(equipment_table_pondFilter filter)
		{
			List<equipment_table_pond> retVal = new List<equipment_table_pond>();
			foreach(KeyValuePair<string, equipment_table_pond> pair in _dict_)
			{
				if(filter(pair.Value))
				{
					retVal.Add(pair.Value);
				}
			}

			return retVal;
		}

		public static bool HasInstance(int equipment_pond_id)
		{
			string key = 			equipment_pond_id.ToString();

			return _dict_.ContainsKey(key);
		}

		public static void AddInstance( equipment_table_pond obj )
		{
			string key = obj.GetKeyInDict();

			if ( _dict_.ContainsKey(key) )
			{
				Debug.LogWarning("在名为equipment_table_pond的GDS文件中已经存在: " + key);
				return;
			}

			_dict_.Add(key, obj);
		}

		public static equipment_table_pond GetInstance(int equipment_pond_id)
		{
			// Before Initialize this returns null rather than throwing, so callers must handle
			// null as well as the missing-key exception.
			if(!_isInited_){
				return null;
			}
			string keyToUse = 			equipment_pond_id.ToString();
			equipment_table_pond retObj = null;
			if(!_dict_.TryGetValue(keyToUse, out retObj))
			{
				throw new System.Exception("在名为equipment_table_pond的GDS文件中没有发现key : " + keyToUse );
			}

			return retObj;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	
		public int equipment_pond_id;
		public composed_equipment_pond[] equipment_pond;
	}
}
