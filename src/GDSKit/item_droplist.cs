/*
 * Caches drop table rows keyed by drop_id. Each row has a probability value and an array of drop
 * entries parsed from one composite column. Initialize builds every row through CreateInstance,
 * adds it under its id string and then sets the flag that GetInstance needs. Find, HasInstance,
 * AddInstance and GetCount use the dictionary directly, without that flag.
 */
namespace GDSKit
{
	public sealed class item_droplist
	{
		
		/// <summary>
		/// One entry of column 2, with four positional fields: type, name, quantity and weight.
		/// </summary>
		public class composed_drop_content
		{
			public int drop_type;
			public string drop_name;
			public int drop_quantity;
			public int drop_weight;
		}
		
		public int drop_id;
		public int drop_probability;
		public item_droplist.composed_drop_content[] drop_content;
	
		private static System.Collections.Generic.Dictionary<string,item_droplist> _dict_ = new System.Collections.Generic.Dictionary<string,item_droplist>();
	
		private static bool _isInited_ = false;
		
		public static void Initialize(System.Collections.Generic.List<string[]> data)
		{
			if(_isInited_)
				return;
			
			foreach(string[] objArr in data)
			{
				item_droplist obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				_dict_.Add(key, obj);
			}
			
			_isInited_ = true;
		}
		
		private static item_droplist CreateInstance(string[] objArr)
		{
			item_droplist obj = new item_droplist();
			obj.drop_id = CSVParser.GetAsInt(objArr[0]);
			obj.drop_probability = CSVParser.GetAsInt(objArr[1]);
			// Each element from GetAsStructArray becomes one entry at the same index. An element
			// with fewer than four fields throws at the first missing index.
			string[] drop_contentArr = CSVParser.GetAsStructArray(objArr[2]);
			obj.drop_content = new item_droplist.composed_drop_content[drop_contentArr.Length];
			for(int i=0; i<drop_contentArr.Length; ++i)
			{
				item_droplist.composed_drop_content drop_contentObj = new item_droplist.composed_drop_content();
				string[] drop_contentData = CSVParser.GetAsMetaArray(drop_contentArr[i]);
				drop_contentObj.drop_type = CSVParser.GetAsInt(drop_contentData[0]);
				// Names are interned, so entries in different drop tables that hold the same name
				// share one string instance.
				drop_contentObj.drop_name = string.Intern(CSVParser.GetAsString(drop_contentData[1]));
				drop_contentObj.drop_quantity = CSVParser.GetAsInt(drop_contentData[2]);
				drop_contentObj.drop_weight = CSVParser.GetAsInt(drop_contentData[3]);
				obj.drop_content[i] = drop_contentObj;
			}
			return obj;
		}
		
		private string GetKeyInDict()
		{
			return drop_id.ToString();
		}
	
		public delegate bool item_droplistFilter(item_droplist obj);
		
		public static System.Collections.Generic.List<item_droplist> Find(item_droplistFilter filter)
		{
			System.Collections.Generic.List<item_droplist> result = new System.Collections.Generic.List<item_droplist>();
			
			foreach(var kvp in _dict_)
			{
				if(filter(kvp.Value))
					result.Add(kvp.Value);
			}
			
			return result;
		}
		
		public static bool HasInstance(int drop_id)
		{
			string key = drop_id.ToString();
			return _dict_.ContainsKey(key);
		}
		
		/// <summary>
		/// Unlike Initialize, this never throws on a repeated id; it logs a warning and keeps the
		/// existing row.
		/// </summary>
		public static void AddInstance(item_droplist obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				UnityEngine.Debug.LogWarning("在名为item_droplist的GDS文件中已经存在: "+key);
				return;
			}
			
			_dict_.Add(key, obj);
		}
		
		public static item_droplist GetInstance(int drop_id)
		{
			// Null here means the cache is not yet initialized, not that the id is missing.
			if(!_isInited_)
				return null;
			
			string key = drop_id.ToString();
			item_droplist obj = null;
			if(!_dict_.TryGetValue(key, out obj))
				throw new System.Exception("在名为item_droplist的GDS文件中没有发现key : "+key);
			
			return obj;
		}
		
		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
