/*
 * Caches guide book rows keyed by guide_book_id, where each row can also list ids of
 * lower-hierarchy entries. CreateInstance reads seven positional columns and expands column 4 into
 * an integer list. Initialize stores the results before setting the flag that GetInstance
 * requires. The other static methods read or extend the same dictionary without waiting for that
 * flag.
 */
namespace GDSKit
{
	public sealed class guide_book
	{
		
		public int guide_book_id;
		public string guide_book_name;
		public string guide_book_icon;
		public int guide_book_hierarchy;
		/// <summary>
		/// The list is created with each instance, so CreateInstance appends to a list that no
		/// other object shares.
		/// </summary>
		public System.Collections.Generic.List<int> guide_book_low_hierarchy_id = new System.Collections.Generic.List<int>();
		public int guide_book_rate;
		public string guide_book_function_unlock_name;
	
		private static System.Collections.Generic.Dictionary<string,guide_book> _dict_ = new System.Collections.Generic.Dictionary<string,guide_book>();
	
		private static bool _isInited_ = false;
		
		public static void Initialize(System.Collections.Generic.List<string[]> data)
		{
			if(_isInited_)
				return;
			
			foreach(string[] objArr in data)
			{
				guide_book obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				_dict_.Add(key, obj);
			}
			
			_isInited_ = true;
		}
		
		private static guide_book CreateInstance(string[] objArr)
		{
			guide_book obj = new guide_book();
			obj.guide_book_id = CSVParser.GetAsInt(objArr[0]);
			obj.guide_book_name = string.Intern(CSVParser.GetAsString(objArr[1]));
			obj.guide_book_icon = string.Intern(CSVParser.GetAsString(objArr[2]));
			obj.guide_book_hierarchy = CSVParser.GetAsInt(objArr[3]);
			// Each part GetAsMetaArray returns from column 4 becomes one int, in order; if it
			// returns no parts, the list stays empty.
			string[] others=CSVParser.GetAsMetaArray(objArr[4]);
			foreach(string other in others)
			{
				obj.guide_book_low_hierarchy_id.Add(CSVParser.GetAsInt(other));
			}
			
			// Reading continues at column 5 after the list, so each row needs at least seven
			// fields.
			obj.guide_book_rate = CSVParser.GetAsInt(objArr[5]);
			obj.guide_book_function_unlock_name = string.Intern(CSVParser.GetAsString(objArr[6]));
			return obj;
		}
		
		private string GetKeyInDict()
		{
			return guide_book_id.ToString();
		}
	
		public delegate bool guide_bookFilter(guide_book obj);
		
		public static System.Collections.Generic.List<guide_book> Find(guide_bookFilter filter)
		{
			System.Collections.Generic.List<guide_book> result = new System.Collections.Generic.List<guide_book>();
			
			// This enumerates the live dictionary, so calling AddInstance from inside the filter
			// would change it during enumeration and throw InvalidOperationException.
			foreach(var kvp in _dict_)
			{
				if(filter(kvp.Value))
					result.Add(kvp.Value);
			}
			
			return result;
		}
		
		public static bool HasInstance(int guide_book_id)
		{
			string key = guide_book_id.ToString();
			return _dict_.ContainsKey(key);
		}
		
		public static void AddInstance(guide_book obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				UnityEngine.Debug.LogWarning("在名为guide_book的GDS文件中已经存在: "+key);
				return;
			}
			
			_dict_.Add(key, obj);
		}
		
		/// <summary>
		/// The id is turned into a decimal string, so guide_book_id 12 looks up key "12".
		/// </summary>
		public static guide_book GetInstance(int guide_book_id)
		{
			if(!_isInited_)
				return null;
			
			string key = guide_book_id.ToString();
			guide_book obj = null;
			if(!_dict_.TryGetValue(key, out obj))
				throw new System.Exception("在名为guide_book的GDS文件中没有发现key : "+key);
			
			return obj;
		}
		
		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
