/*
 * Caches rows of four integer columns in a static dictionary keyed by exchange_id. Initialize
 * parses every row through CreateInstance and then sets the ready flag. GetInstance depends on
 * that flag, while the other static methods read or extend the dictionary directly.
 */
namespace GDSKit
{
	public sealed class glory_exchange
	{
		public int exchange_id;
		public int coin_id;
		public int coin_cost;
		public int glory_amount;
	
		private static System.Collections.Generic.Dictionary<string,glory_exchange> _dict_ = new System.Collections.Generic.Dictionary<string,glory_exchange>();
	
		private static bool _isInited_ = false;
		
		public static void Initialize(System.Collections.Generic.List<string[]> data)
		{
			if(_isInited_)
				return;
			
			foreach(string[] objArr in data)
			{
				glory_exchange obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				// If AddInstance has already inserted an id that also appears in data, this Add
				// throws and initialization stops partway.
				_dict_.Add(key, obj);
			}
			
			_isInited_ = true;
		}
		
		private static glory_exchange CreateInstance(string[] objArr)
		{
			glory_exchange obj = new glory_exchange();
			// The column order is fixed: id, coin id, coin cost and glory amount, at indexes 0
			// through 3.
			obj.exchange_id = CSVParser.GetAsInt(objArr[0]);
			obj.coin_id = CSVParser.GetAsInt(objArr[1]);
			obj.coin_cost = CSVParser.GetAsInt(objArr[2]);
			obj.glory_amount = CSVParser.GetAsInt(objArr[3]);
			return obj;
		}
		
		private string GetKeyInDict()
		{
			return exchange_id.ToString();
		}
	
		public delegate bool glory_exchangeFilter(glory_exchange obj);
		
		public static System.Collections.Generic.List<glory_exchange> Find(glory_exchangeFilter filter)
		{
			System.Collections.Generic.List<glory_exchange> result = new System.Collections.Generic.List<glory_exchange>();
			
			foreach(var kvp in _dict_)
			{
				if(filter(kvp.Value))
					result.Add(kvp.Value);
			}
			
			return result;
		}
		
		/// <summary>
		/// Reports presence whether or not Initialize has run, unlike GetInstance.
		/// </summary>
		public static bool HasInstance(int exchange_id)
		{
			string key = exchange_id.ToString();
			return _dict_.ContainsKey(key);
		}
		
		public static void AddInstance(glory_exchange obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				UnityEngine.Debug.LogWarning("在名为glory_exchange的GDS文件中已经存在: "+key);
				return;
			}
			
			_dict_.Add(key, obj);
		}
		
		public static glory_exchange GetInstance(int exchange_id)
		{
			if(!_isInited_)
				return null;
			
			string key = exchange_id.ToString();
			glory_exchange obj = null;
			// Example: after ids 1 and 2 are loaded, GetInstance(3) builds key "3", misses, and
			// throws System.Exception naming that key.
			if(!_dict_.TryGetValue(key, out obj))
				throw new System.Exception("在名为glory_exchange的GDS文件中没有发现key : "+key);
			
			return obj;
		}
		
		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
