/*
 * Caches item definition rows in a static dictionary keyed by item_name. Each row is parsed into
 * scalar columns plus an array of type/count pairs. Initialize converts all rows once through
 * CreateInstance and then sets the flag that GetInstance checks; before that, GetInstance returns
 * null. AddInstance can insert further items at any time but refuses a name already present.
 */
namespace GDSKit
{
	public sealed class item
	{
		
		/// <summary>
		/// One pair from composite column 10, with fields taken by position: type at index 0 and
		/// count at index 1.
		/// </summary>
		public class composed_other_parameter
		{
			public int type;
			public int count;
		}
		
		public string item_name;
		public string item_icon;
		public int item_quality;
		public int item_order;
		public int item_sort;
		public int item_type;
		public int is_usable;
		public int is_usable_all;
		public int parameter_1;
		public int parameter_2;
		public item.composed_other_parameter[] other_parameter;
		public int item_source;
		public int need_player_level;
	
		private static System.Collections.Generic.Dictionary<string,item> _dict_ = new System.Collections.Generic.Dictionary<string,item>();
	
		private static bool _isInited_ = false;
		
		public static void Initialize(System.Collections.Generic.List<string[]> data)
		{
			if(_isInited_)
				return;
			
			foreach(string[] objArr in data)
			{
				item obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				_dict_.Add(key, obj);
			}
			
			_isInited_ = true;
		}
		
		private static item CreateInstance(string[] objArr)
		{
			item obj = new item();
			// The first column is the name, which GetKeyInDict also uses as the key.
			obj.item_name = string.Intern(CSVParser.GetAsString(objArr[0]));
			obj.item_icon = string.Intern(CSVParser.GetAsString(objArr[1]));
			obj.item_quality = CSVParser.GetAsInt(objArr[2]);
			obj.item_order = CSVParser.GetAsInt(objArr[3]);
			obj.item_sort = CSVParser.GetAsInt(objArr[4]);
			obj.item_type = CSVParser.GetAsInt(objArr[5]);
			obj.is_usable = CSVParser.GetAsInt(objArr[6]);
			obj.is_usable_all = CSVParser.GetAsInt(objArr[7]);
			obj.parameter_1 = CSVParser.GetAsInt(objArr[8]);
			obj.parameter_2 = CSVParser.GetAsInt(objArr[9]);
			// GetAsStructArray splits column 10 into elements, and GetAsMetaArray splits each
			// element into fields. The resulting array matches the element count and order.
			string[] other_parameterArr = CSVParser.GetAsStructArray(objArr[10]);
			obj.other_parameter = new item.composed_other_parameter[other_parameterArr.Length];
			for(int i=0; i<other_parameterArr.Length; ++i)
			{
				item.composed_other_parameter other_parameterObj = new item.composed_other_parameter();
				string[] other_parameterData = CSVParser.GetAsMetaArray(other_parameterArr[i]);
				other_parameterObj.type = CSVParser.GetAsInt(other_parameterData[0]);
				// An element with only one field makes index 1 throw IndexOutOfRangeException,
				// which aborts the row and the whole initialization.
				other_parameterObj.count = CSVParser.GetAsInt(other_parameterData[1]);
				obj.other_parameter[i] = other_parameterObj;
			}
			// Columns 11 and 12 follow the composite column, so each row needs at least 13 fields.
			obj.item_source = CSVParser.GetAsInt(objArr[11]);
			obj.need_player_level = CSVParser.GetAsInt(objArr[12]);
			return obj;
		}
		
		private string GetKeyInDict()
		{
			return item_name.ToString();
		}
	
		public delegate bool itemFilter(item obj);
		
		public static System.Collections.Generic.List<item> Find(itemFilter filter)
		{
			System.Collections.Generic.List<item> result = new System.Collections.Generic.List<item>();
			
			foreach(var kvp in _dict_)
			{
				if(filter(kvp.Value))
					result.Add(kvp.Value);
			}
			
			return result;
		}
		
		/// <summary>
		/// The name must not be null, since ToString on null throws NullReferenceException.
		/// </summary>
		public static bool HasInstance(string item_name)
		{
			string key = item_name.ToString();
			return _dict_.ContainsKey(key);
		}
		
		public static void AddInstance(item obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				UnityEngine.Debug.LogWarning("在名为item的GDS文件中已经存在: "+key);
				return;
			}
			
			_dict_.Add(key, obj);
		}
		
		public static item GetInstance(string item_name)
		{
			if(!_isInited_)
				return null;
			
			string key = item_name.ToString();
			item obj = null;
			// After initialization, an unknown name throws System.Exception carrying that name,
			// instead of returning null.
			if(!_dict_.TryGetValue(key, out obj))
				throw new System.Exception("在名为item的GDS文件中没有发现key : "+key);
			
			return obj;
		}
		
		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
