/*
 * Caches text rows as id-to-content pairs in a static dictionary keyed by lang_id's decimal
 * string. Initialize loads every row once and sets the flag that GetInstance checks. After that,
 * GetInstance throws for an id that is absent.
 */
namespace GDSKit
{
	public sealed class language_settings
	{
		public int lang_id;
		public string lang_content;
	
		private static System.Collections.Generic.Dictionary<string,language_settings> _dict_ = new System.Collections.Generic.Dictionary<string,language_settings>();
	
		private static bool _isInited_ = false;
		
		/// <summary>
		/// The cache is static and shared across the process, so one call loads it for every
		/// caller.
		/// </summary>
		public static void Initialize(System.Collections.Generic.List<string[]> data)
		{
			if(_isInited_)
				return;
			
			foreach(string[] objArr in data)
			{
				language_settings obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				_dict_.Add(key, obj);
			}
			
			_isInited_ = true;
		}
		
		private static language_settings CreateInstance(string[] objArr)
		{
			language_settings obj = new language_settings();
			obj.lang_id = CSVParser.GetAsInt(objArr[0]);
			// Interning lets identical texts in different rows share one string instance, which
			// stays alive for the life of the process.
			obj.lang_content = string.Intern(CSVParser.GetAsString(objArr[1]));
			return obj;
		}
		
		private string GetKeyInDict()
		{
			return lang_id.ToString();
		}
	
		public delegate bool language_settingsFilter(language_settings obj);
		
		/// <summary>
		/// Returns a fresh list on each call, but the objects in it are the cached ones, so edits
		/// to them are seen by later lookups.
		/// </summary>
		public static System.Collections.Generic.List<language_settings> Find(language_settingsFilter filter)
		{
			System.Collections.Generic.List<language_settings> result = new System.Collections.Generic.List<language_settings>();
			
			foreach(var kvp in _dict_)
			{
				if(filter(kvp.Value))
					result.Add(kvp.Value);
			}
			
			return result;
		}
		
		/// <summary>
		/// Works before and after Initialize, checking only the current dictionary contents.
		/// </summary>
		public static bool HasInstance(int lang_id)
		{
			string key = lang_id.ToString();
			return _dict_.ContainsKey(key);
		}
		
		public static void AddInstance(language_settings obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				UnityEngine.Debug.LogWarning("在名为language_settings的GDS文件中已经存在: "+key);
				return;
			}
			
			_dict_.Add(key, obj);
		}
		
		public static language_settings GetInstance(int lang_id)
		{
			if(!_isInited_)
				return null;
			
			string key = lang_id.ToString();
			language_settings obj = null;
			if(!_dict_.TryGetValue(key, out obj))
				throw new System.Exception("在名为language_settings的GDS文件中没有发现key : "+key);
			
			return obj;
		}
		
		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
