/*
 * Maps fortress levels to a gold amount, with one cached object per level in a static dictionary
 * keyed by the level's decimal string. Initialize loads the rows once and sets the flag that
 * GetInstance checks. AddInstance, HasInstance, Find and GetCount use the dictionary without that
 * check.
 */
namespace GDSKit
{
	public sealed class growth_fund
	{
		public int fortress_lv;
		public int fund_gold;
	
		private static System.Collections.Generic.Dictionary<string,growth_fund> _dict_ = new System.Collections.Generic.Dictionary<string,growth_fund>();
	
		private static bool _isInited_ = false;
		
		/// <summary>
		/// Every call after the first returns at once and ignores new data, so extra rows must go
		/// through AddInstance.
		/// </summary>
		public static void Initialize(System.Collections.Generic.List<string[]> data)
		{
			if(_isInited_)
				return;
			
			foreach(string[] objArr in data)
			{
				growth_fund obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				_dict_.Add(key, obj);
			}
			
			_isInited_ = true;
		}
		
		private static growth_fund CreateInstance(string[] objArr)
		{
			growth_fund obj = new growth_fund();
			obj.fortress_lv = CSVParser.GetAsInt(objArr[0]);
			obj.fund_gold = CSVParser.GetAsInt(objArr[1]);
			return obj;
		}
		
		private string GetKeyInDict()
		{
			return fortress_lv.ToString();
		}
	
		public delegate bool growth_fundFilter(growth_fund obj);
		
		/// <summary>
		/// The filter runs once per cached row; an empty dictionary gives an empty list without
		/// calling it.
		/// </summary>
		public static System.Collections.Generic.List<growth_fund> Find(growth_fundFilter filter)
		{
			System.Collections.Generic.List<growth_fund> result = new System.Collections.Generic.List<growth_fund>();
			
			foreach(var kvp in _dict_)
			{
				if(filter(kvp.Value))
					result.Add(kvp.Value);
			}
			
			return result;
		}
		
		public static bool HasInstance(int fortress_lv)
		{
			string key = fortress_lv.ToString();
			return _dict_.ContainsKey(key);
		}
		
		public static void AddInstance(growth_fund obj)
		{
			// A duplicate is skipped with a warning, keeping the first object for that level.
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				UnityEngine.Debug.LogWarning("在名为growth_fund的GDS文件中已经存在: "+key);
				return;
			}
			
			_dict_.Add(key, obj);
		}
		
		public static growth_fund GetInstance(int fortress_lv)
		{
			if(!_isInited_)
				return null;
			
			string key = fortress_lv.ToString();
			growth_fund obj = null;
			if(!_dict_.TryGetValue(key, out obj))
				throw new System.Exception("在名为growth_fund的GDS文件中没有发现key : "+key);
			
			return obj;
		}
		
		/// <summary>
		/// Counts rows from Initialize and AddInstance alike.
		/// </summary>
		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
