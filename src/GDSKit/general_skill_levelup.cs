/*
 * Caches skill level-up cost rows in a static dictionary, one object per level, keyed by
 * skill_level as a string. Initialize fills the dictionary once from parsed rows and marks it
 * ready. GetInstance answers only after that, while AddInstance can insert rows at any time and
 * skips a level already present with a warning.
 */
namespace GDSKit
{
	public sealed class general_skill_levelup
	{
		public int skill_level;
		public int skill_point_cost;
		public int silver_cost;
	
		private static System.Collections.Generic.Dictionary<string,general_skill_levelup> _dict_ = new System.Collections.Generic.Dictionary<string,general_skill_levelup>();
	
		private static bool _isInited_ = false;
		
		public static void Initialize(System.Collections.Generic.List<string[]> data)
		{
			if(_isInited_)
				return;
			
			foreach(string[] objArr in data)
			{
				general_skill_levelup obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				_dict_.Add(key, obj);
			}
			
			_isInited_ = true;
		}
		
		private static general_skill_levelup CreateInstance(string[] objArr)
		{
			general_skill_levelup obj = new general_skill_levelup();
			// Columns are read by position, so each row needs at least three fields; otherwise
			// indexing past the end of the array throws IndexOutOfRangeException.
			obj.skill_level = CSVParser.GetAsInt(objArr[0]);
			obj.skill_point_cost = CSVParser.GetAsInt(objArr[1]);
			obj.silver_cost = CSVParser.GetAsInt(objArr[2]);
			return obj;
		}
		
		private string GetKeyInDict()
		{
			return skill_level.ToString();
		}
	
		public delegate bool general_skill_levelupFilter(general_skill_levelup obj);
		
		/// <summary>
		/// Builds a new list on each call, in dictionary enumeration order. The list holds
		/// references to the cached objects, so changing a returned object changes the cached one.
		/// </summary>
		public static System.Collections.Generic.List<general_skill_levelup> Find(general_skill_levelupFilter filter)
		{
			System.Collections.Generic.List<general_skill_levelup> result = new System.Collections.Generic.List<general_skill_levelup>();
			
			foreach(var kvp in _dict_)
			{
				if(filter(kvp.Value))
					result.Add(kvp.Value);
			}
			
			return result;
		}
		
		public static bool HasInstance(int skill_level)
		{
			string key = skill_level.ToString();
			return _dict_.ContainsKey(key);
		}
		
		public static void AddInstance(general_skill_levelup obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				UnityEngine.Debug.LogWarning("在名为general_skill_levelup的GDS文件中已经存在: "+key);
				return;
			}
			
			_dict_.Add(key, obj);
		}
		
		public static general_skill_levelup GetInstance(int skill_level)
		{
			// Before Initialize this returns null, even for levels inserted through AddInstance.
			if(!_isInited_)
				return null;
			
			string key = skill_level.ToString();
			general_skill_levelup obj = null;
			if(!_dict_.TryGetValue(key, out obj))
				throw new System.Exception("在名为general_skill_levelup的GDS文件中没有发现key : "+key);
			
			return obj;
		}
		
		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
