/*
 * Keeps rows of a table as equipment_list objects in one static dictionary keyed by
 * equipment_name. Initialize builds one object per string[] row through CreateInstance and then
 * marks the table loaded. GetInstance, HasInstance, Find and GetCount read the shared _dict_, and
 * AddInstance can insert more rows later. GetInstance returns null until Initialize has run, even
 * if AddInstance has already added entries.
 */
namespace GDSKit
{
	using UnityEngine;
	using System.Collections.Generic;

	public sealed class equipment_list
	{
		public delegate bool equipment_listFilter( equipment_list obj );
		/// <summary>
		/// Shared by every caller for the life of the process. The key is equipment_name exactly as
		/// stored, and the default string comparer makes lookups case-sensitive.
		/// </summary>
		private static Dictionary<string, equipment_list > _dict_ = new Dictionary<string, equipment_list>();
		private static bool _isInited_ = false;

		public static void Initialize(List<string[]> data)
		{
			// Only the first call loads data; any later call returns at once and ignores its rows.
			if(_isInited_){
				return;
			}

			foreach(string[] row in data)
			{
				equipment_list newObj = CreateInstance(row);
				string key = newObj.GetKeyInDict();
				// Dictionary.Add throws ArgumentException when two rows share a name. That stops
				// the load and leaves _isInited_ false.
				_dict_.Add(key, newObj);
			}

			_isInited_ = true;
		}

		private static equipment_list CreateInstance(string[] objArr)
		{
			equipment_list newObj = new equipment_list();
			newObj.equipment_name = string.Intern(CSVParser.GetAsString(objArr[0]));
			newObj.equipment_quality = CSVParser.GetAsInt(objArr[1]);
			newObj.equipment_part = CSVParser.GetAsInt(objArr[2]);

			return newObj;
		}

		private string GetKeyInDict()
		{
			string keyToUse = 			equipment_name.ToString();


			return keyToUse;
		}

		public static List<equipment_list> Find(equipment_listFilter filter)
		{
			List<equipment_list> retVal = new List<equipment_list>();
			foreach(KeyValuePair<string, equipment_list> pair in _dict_)
			{
				if(filter(pair.Value))
				{
					retVal.Add(pair.Value);
				}
			}

			return retVal;
		}

		public static bool HasInstance(string equipment_name)
		{
			string key = 			equipment_name.ToString();

			return _dict_.ContainsKey(key);
		}

		public static void AddInstance( equipment_list obj )
		{
			string key = obj.GetKeyInDict();

			if ( _dict_.ContainsKey(key) )
			{
				Debug.LogWarning("在名为equipment_list的GDS文件中已经存在: " + key);
				return;
			}

			_dict_.Add(key, obj);
		}

		public static equipment_list GetInstance(string equipment_name)
		{
			if(!_isInited_){
				return null;
			}
			string keyToUse = 			equipment_name.ToString();
			equipment_list retObj = null;
			if(!_dict_.TryGetValue(keyToUse, out retObj))
			{
				throw new System.Exception("在名为equipment_list的GDS文件中没有发现key : " + keyToUse );
			}

			return retObj;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	

		public string equipment_name;
		public int equipment_quality;
		public int equipment_part;
	}
}
