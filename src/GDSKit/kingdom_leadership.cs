/*
 * Caches leadership rows keyed by leader_name, an integer column; each row carries permission
 * columns and an array of buff references. CreateInstance reads nine positional columns and
 * expands column 4 into type/id pairs. Initialize stores every row before setting the flag that
 * GetInstance requires. Duplicate keys throw during Initialize but only produce a warning in
 * AddInstance.
 */
namespace GDSKit
{
	public sealed class kingdom_leadership
	{
		
		/// <summary>
		/// One buff reference from column 4, with buff_type at field 0 and buff_id at field 1.
		/// </summary>
		public class composed_leadership_skill_buff
		{
			public int buff_type;
			public int buff_id;
		}
		
		/// <summary>
		/// The row's integer key, which GetKeyInDict turns into a decimal string such as "2" for
		/// the dictionary.
		/// </summary>
		public int leader_name;
		public string leader_icon;
		public int positive_negative;
		public int leader_order;
		public kingdom_leadership.composed_leadership_skill_buff[] leadership_skill_buff;
		public int kingdom_appoint;
		public int kingdom_notice;
		public int kingdom_banchat;
		public int kingdom_specialchat;
	
		private static System.Collections.Generic.Dictionary<string,kingdom_leadership> _dict_ = new System.Collections.Generic.Dictionary<string,kingdom_leadership>();
	
		private static bool _isInited_ = false;
		
		public static void Initialize(System.Collections.Generic.List<string[]> data)
		{
			if(_isInited_)
				return;
			
			foreach(string[] objArr in data)
			{
				kingdom_leadership obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				_dict_.Add(key, obj);
			}
			
			_isInited_ = true;
		}
		
		private static kingdom_leadership CreateInstance(string[] objArr)
		{
			kingdom_leadership obj = new kingdom_leadership();
			obj.leader_name = CSVParser.GetAsInt(objArr[0]);
			obj.leader_icon = string.Intern(CSVParser.GetAsString(objArr[1]));
			obj.positive_negative = CSVParser.GetAsInt(objArr[2]);
			obj.leader_order = CSVParser.GetAsInt(objArr[3]);
			// GetAsStructArray yields one string per buff, and GetAsMetaArray splits each string
			// into fields. The resulting array keeps that count and order.
			string[] leadership_skill_buffArr = CSVParser.GetAsStructArray(objArr[4]);
			obj.leadership_skill_buff = new kingdom_leadership.composed_leadership_skill_buff[leadership_skill_buffArr.Length];
			for(int i=0; i<leadership_skill_buffArr.Length; ++i)
			{
				kingdom_leadership.composed_leadership_skill_buff leadership_skill_buffObj = new kingdom_leadership.composed_leadership_skill_buff();
				string[] leadership_skill_buffData = CSVParser.GetAsMetaArray(leadership_skill_buffArr[i]);
				leadership_skill_buffObj.buff_type = CSVParser.GetAsInt(leadership_skill_buffData[0]);
				leadership_skill_buffObj.buff_id = CSVParser.GetAsInt(leadership_skill_buffData[1]);
				obj.leadership_skill_buff[i] = leadership_skill_buffObj;
			}
			// Columns 5 through 8 come after the composite column, so each row needs nine fields.
			obj.kingdom_appoint = CSVParser.GetAsInt(objArr[5]);
			obj.kingdom_notice = CSVParser.GetAsInt(objArr[6]);
			obj.kingdom_banchat = CSVParser.GetAsInt(objArr[7]);
			obj.kingdom_specialchat = CSVParser.GetAsInt(objArr[8]);
			return obj;
		}
		
		private string GetKeyInDict()
		{
			return leader_name.ToString();
		}
	
		public delegate bool kingdom_leadershipFilter(kingdom_leadership obj);
		
		public static System.Collections.Generic.List<kingdom_leadership> Find(kingdom_leadershipFilter filter)
		{
			System.Collections.Generic.List<kingdom_leadership> result = new System.Collections.Generic.List<kingdom_leadership>();
			
			// Results follow dictionary enumeration order, which callers should not treat as the
			// row order of data.
			foreach(var kvp in _dict_)
			{
				if(filter(kvp.Value))
					result.Add(kvp.Value);
			}
			
			return result;
		}
		
		public static bool HasInstance(int leader_name)
		{
			string key = leader_name.ToString();
			return _dict_.ContainsKey(key);
		}
		
		public static void AddInstance(kingdom_leadership obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				UnityEngine.Debug.LogWarning("在名为kingdom_leadership的GDS文件中已经存在: "+key);
				return;
			}
			
			_dict_.Add(key, obj);
		}
		
		/// <summary>
		/// Takes the integer key, not a display string. Returns null before Initialize and throws
		/// for an unknown key after it.
		/// </summary>
		public static kingdom_leadership GetInstance(int leader_name)
		{
			if(!_isInited_)
				return null;
			
			string key = leader_name.ToString();
			kingdom_leadership obj = null;
			if(!_dict_.TryGetValue(key, out obj))
				throw new System.Exception("在名为kingdom_leadership的GDS文件中没有发现key : "+key);
			
			return obj;
		}
		
		/// <summary>
		/// Includes rows added by AddInstance, even before Initialize.
		/// </summary>
		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
