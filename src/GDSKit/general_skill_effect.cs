/*
 * Holds one row of skill effect data per instance and caches every row in a static dictionary
 * keyed by skill_effect_id rendered as a string. Initialize turns each string array into an object
 * through CreateInstance, stores it, and then sets the flag that GetInstance checks, so lookups
 * return null until it has run. AddInstance, HasInstance, Find and GetCount work on the same
 * dictionary without checking that flag.
 */
namespace GDSKit
{
	public sealed class general_skill_effect
	{
		public int skill_effect_id;
		public int basic_effect_id;
		public string skill_effect_desc;
		public int target_type;
		public int target_id;
		public int triggercondition;
		public int triggered_logic;
		public int value_type;
		public float value;
		public float triggered_probability;
		public int last_time;
	
		/// <summary>
		/// Keys are the decimal strings of the id, so id 305 is stored under "305". Every lookup
		/// converts its int argument the same way.
		/// </summary>
		private static System.Collections.Generic.Dictionary<string,general_skill_effect> _dict_ = new System.Collections.Generic.Dictionary<string,general_skill_effect>();
	
		private static bool _isInited_ = false;
		
		public static void Initialize(System.Collections.Generic.List<string[]> data)
		{
			if(_isInited_)
				return;
			
			foreach(string[] objArr in data)
			{
				general_skill_effect obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				// Add throws on an id repeated within data. The flag then stays false, while the
				// rows already added remain in the dictionary.
				_dict_.Add(key, obj);
			}
			
			_isInited_ = true;
		}
		
		private static general_skill_effect CreateInstance(string[] objArr)
		{
			general_skill_effect obj = new general_skill_effect();
			obj.skill_effect_id = CSVParser.GetAsInt(objArr[0]);
			obj.basic_effect_id = CSVParser.GetAsInt(objArr[1]);
			// Interning makes equal descriptions in different rows share one string instance.
			obj.skill_effect_desc = string.Intern(CSVParser.GetAsString(objArr[2]));
			obj.target_type = CSVParser.GetAsInt(objArr[3]);
			obj.target_id = CSVParser.GetAsInt(objArr[4]);
			obj.triggercondition = CSVParser.GetAsInt(objArr[5]);
			obj.triggered_logic = CSVParser.GetAsInt(objArr[6]);
			obj.value_type = CSVParser.GetAsInt(objArr[7]);
			obj.value = CSVParser.GetAsFloat(objArr[8]);
			obj.triggered_probability = CSVParser.GetAsFloat(objArr[9]);
			obj.last_time = CSVParser.GetAsInt(objArr[10]);
			return obj;
		}
		
		private string GetKeyInDict()
		{
			return skill_effect_id.ToString();
		}
	
		public delegate bool general_skill_effectFilter(general_skill_effect obj);
		
		public static System.Collections.Generic.List<general_skill_effect> Find(general_skill_effectFilter filter)
		{
			System.Collections.Generic.List<general_skill_effect> result = new System.Collections.Generic.List<general_skill_effect>();
			
			foreach(var kvp in _dict_)
			{
				if(filter(kvp.Value))
					result.Add(kvp.Value);
			}
			
			return result;
		}
		
		public static bool HasInstance(int skill_effect_id)
		{
			string key = skill_effect_id.ToString();
			return _dict_.ContainsKey(key);
		}
		
		public static void AddInstance(general_skill_effect obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				UnityEngine.Debug.LogWarning("在名为general_skill_effect的GDS文件中已经存在: "+key);
				return;
			}
			
			_dict_.Add(key, obj);
		}
		
		public static general_skill_effect GetInstance(int skill_effect_id)
		{
			if(!_isInited_)
				return null;
			
			string key = skill_effect_id.ToString();
			general_skill_effect obj = null;
			// After initialization, a missing id throws instead of returning null, so callers
			// unsure of an id should call HasInstance first.
			if(!_dict_.TryGetValue(key, out obj))
				throw new System.Exception("在名为general_skill_effect的GDS文件中没有发现key : "+key);
			
			return obj;
		}
		
		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
