/*
 * Loads stat rows into a static dictionary keyed by general_name. CreateInstance parses each row
 * into scalar stats plus an array of skill slots. Initialize runs once, adding every row and then
 * setting the flag that GetInstance requires; duplicate names in the data make Add throw. Lookups
 * take the name string directly, so the key is whatever text the first column held.
 */
namespace GDSKit
{
	public sealed class general_stats
	{
		
		/// <summary>
		/// One skill slot, built from one element of composite column 18; its three fields are read
		/// by position from that element.
		/// </summary>
		public class composed_skill_information
		{
			public int skill_position;
			public int skill_id;
			public int skill_unlock_level;
		}
		
		public string general_name;
		public string general_type;
		public string general_icon;
		public string general_image;
		public int general_quality;
		public int initial_attack;
		public int initial_life;
		public int initial_defense;
		public int initial_leadership;
		public float initial_growrate;
		public int initial_hit;
		public int initial_dodge;
		public int initial_crit;
		public int initial_impale;
		public float coefficient_attack;
		public float coefficient_defense;
		public float coefficient_life;
		public float coefficient_leadership;
		/// <summary>
		/// The array length equals the number of elements column 18 splits into, and slot i keeps
		/// the position it had in that column.
		/// </summary>
		public general_stats.composed_skill_information[] skill_information;
		public string recommend_troop;
		public int general_score;
	
		private static System.Collections.Generic.Dictionary<string,general_stats> _dict_ = new System.Collections.Generic.Dictionary<string,general_stats>();
	
		private static bool _isInited_ = false;
		
		public static void Initialize(System.Collections.Generic.List<string[]> data)
		{
			if(_isInited_)
				return;
			
			foreach(string[] objArr in data)
			{
				general_stats obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				_dict_.Add(key, obj);
			}
			
			_isInited_ = true;
		}
		
		private static general_stats CreateInstance(string[] objArr)
		{
			general_stats obj = new general_stats();
			// The name is both a stat and the dictionary key, since GetKeyInDict returns it.
			obj.general_name = string.Intern(CSVParser.GetAsString(objArr[0]));
			obj.general_type = string.Intern(CSVParser.GetAsString(objArr[1]));
			obj.general_icon = string.Intern(CSVParser.GetAsString(objArr[2]));
			obj.general_image = string.Intern(CSVParser.GetAsString(objArr[3]));
			obj.general_quality = CSVParser.GetAsInt(objArr[4]);
			obj.initial_attack = CSVParser.GetAsInt(objArr[5]);
			obj.initial_life = CSVParser.GetAsInt(objArr[6]);
			obj.initial_defense = CSVParser.GetAsInt(objArr[7]);
			obj.initial_leadership = CSVParser.GetAsInt(objArr[8]);
			obj.initial_growrate = CSVParser.GetAsFloat(objArr[9]);
			obj.initial_hit = CSVParser.GetAsInt(objArr[10]);
			obj.initial_dodge = CSVParser.GetAsInt(objArr[11]);
			obj.initial_crit = CSVParser.GetAsInt(objArr[12]);
			obj.initial_impale = CSVParser.GetAsInt(objArr[13]);
			obj.coefficient_attack = CSVParser.GetAsFloat(objArr[14]);
			obj.coefficient_defense = CSVParser.GetAsFloat(objArr[15]);
			obj.coefficient_life = CSVParser.GetAsFloat(objArr[16]);
			obj.coefficient_leadership = CSVParser.GetAsFloat(objArr[17]);
			// Column 18 is parsed in two levels: GetAsStructArray yields one string per slot, then
			// GetAsMetaArray breaks each string into fields. An element with fewer than three
			// fields makes index 2 throw.
			string[] skill_informationArr = CSVParser.GetAsStructArray(objArr[18]);
			obj.skill_information = new general_stats.composed_skill_information[skill_informationArr.Length];
			for(int i=0; i<skill_informationArr.Length; ++i)
			{
				general_stats.composed_skill_information skill_informationObj = new general_stats.composed_skill_information();
				string[] skill_informationData = CSVParser.GetAsMetaArray(skill_informationArr[i]);
				skill_informationObj.skill_position = CSVParser.GetAsInt(skill_informationData[0]);
				skill_informationObj.skill_id = CSVParser.GetAsInt(skill_informationData[1]);
				skill_informationObj.skill_unlock_level = CSVParser.GetAsInt(skill_informationData[2]);
				obj.skill_information[i] = skill_informationObj;
			}
			// Parsing resumes at column 19 after the composite column, so every row needs at least
			// 21 fields.
			obj.recommend_troop = string.Intern(CSVParser.GetAsString(objArr[19]));
			obj.general_score = CSVParser.GetAsInt(objArr[20]);
			return obj;
		}
		
		private string GetKeyInDict()
		{
			// ToString on a string returns the same text, so the key is the name unchanged.
			return general_name.ToString();
		}
	
		public delegate bool general_statsFilter(general_stats obj);
		
		public static System.Collections.Generic.List<general_stats> Find(general_statsFilter filter)
		{
			System.Collections.Generic.List<general_stats> result = new System.Collections.Generic.List<general_stats>();
			
			foreach(var kvp in _dict_)
			{
				if(filter(kvp.Value))
					result.Add(kvp.Value);
			}
			
			return result;
		}
		
		/// <summary>
		/// A null name throws NullReferenceException at the ToString call, before any lookup.
		/// </summary>
		public static bool HasInstance(string general_name)
		{
			string key = general_name.ToString();
			return _dict_.ContainsKey(key);
		}
		
		public static void AddInstance(general_stats obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				UnityEngine.Debug.LogWarning("在名为general_stats的GDS文件中已经存在: "+key);
				return;
			}
			
			_dict_.Add(key, obj);
		}
		
		public static general_stats GetInstance(string general_name)
		{
			// Returns null until Initialize finishes, and throws afterwards for a name not in the
			// dictionary.
			if(!_isInited_)
				return null;
			
			string key = general_name.ToString();
			general_stats obj = null;
			if(!_dict_.TryGetValue(key, out obj))
				throw new System.Exception("在名为general_stats的GDS文件中没有发现key : "+key);
			
			return obj;
		}
		
		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
