/*
 * Loads a two-column table of string pairs into a static dictionary keyed by
 * equipment_fragment_name, one equipment_list_fragment per row. Initialize must run before
 * GetInstance returns anything but null. After that, a missing name throws instead of returning
 * null. Find scans every entry with a caller predicate. AddInstance adds entries one at a time and
 * skips, with a warning, a name already present.
 */
namespace GDSKit
{
	using UnityEngine;
	using System.Collections.Generic;

	public sealed class equipment_list_fragment
	{
		public delegate bool equipment_list_fragmentFilter( equipment_list_fragment obj );
		private static Dictionary<string, equipment_list_fragment > _dict_ = new Dictionary<string, equipment_list_fragment>();
		private static bool _isInited_ = false;

		public static void Initialize(List<string[]> data)
		{
			if(_isInited_){
				return;
			}

			foreach(string[] row in data)
			{
				equipment_list_fragment newObj = CreateInstance(row);
				string key = newObj.GetKeyInDict();
				_dict_.Add(key, newObj);
			}

			_isInited_ = true;
		}

		private static equipment_list_fragment CreateInstance(string[] objArr)
		{
			equipment_list_fragment newObj = new equipment_list_fragment();
			newObj.equipment_fragment_name = string.Intern(CSVParser.GetAsString(objArr[0]));
			// Interned like the name column, so values repeated across rows share one string
			// instance.
			newObj.equipment_fragment_corresponding_equipment_name = string.Intern(CSVParser.GetAsString(objArr[1]));

			return newObj;
		}

		private string GetKeyInDict()
		{
			string keyToUse = 			equipment_fragment_name.ToString();


			return keyToUse;
		}

		/// <summary>
		/// Returns a new list, which is empty when nothing matches or _dict_ is empty. Its order
		/// follows dictionary enumeration, which Dictionary does not promise to match row order.
		/// </summary>
		public static List<equipment_list_fragment> Find(equipment_list_fragmentFilter filter)
		{
			List<equipment_list_fragment> retVal = new List<equipment_list_fragment>();
			foreach(KeyValuePair<string, equipment_list_fragment> pair in _dict_)
			{
				if(filter(pair.Value))
				{
					retVal.Add(pair.Value);
				}
			}

			return retVal;
		}

		public static bool HasInstance(string equipment_fragment_name)
		{
			// A null name throws NullReferenceException here, before the dictionary is consulted.
			string key = 			equipment_fragment_name.ToString();

			return _dict_.ContainsKey(key);
		}

		public static void AddInstance( equipment_list_fragment obj )
		{
			string key = obj.GetKeyInDict();

			if ( _dict_.ContainsKey(key) )
			{
				Debug.LogWarning("在名为equipment_list_fragment的GDS文件中已经存在: " + key);
				return;
			}

			_dict_.Add(key, obj);
		}

		public static equipment_list_fragment GetInstance(string equipment_fragment_name)
		{
			if(!_isInited_){
				return null;
			}
			string keyToUse = 			equipment_fragment_name.ToString();
			equipment_list_fragment retObj = null;
			if(!_dict_.TryGetValue(keyToUse, out retObj))
			{
				throw new System.Exception("在名为equipment_list_fragment的GDS文件中没有发现key : " + keyToUse );
			}

			return retObj;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	

		public string equipment_fragment_name;
		public string equipment_fragment_corresponding_equipment_name;
	}
}
