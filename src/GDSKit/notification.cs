/*
 * Holds notification rows in a static dictionary keyed by noti_id as decimal text. Initialize
 * loads them once through CreateInstance and sets the flag GetInstance checks, while AddInstance,
 * HasInstance, Find and GetCount work on the dictionary regardless of it.
 */
namespace GDSKit
{
	using UnityEngine;
	using System;
	using Object = System.Object;
	using System.Collections.Generic;

	/// <summary>
	/// This class should be auto generated.
	/// </summary>
	public sealed class notification
	{
		public int noti_id;
		public string noti_name;
		public int noti_lnpn;
		public int noti_type;
		public string noti_sfx;
		
		
		
		private static Dictionary<string, notification> _dict_ = new Dictionary<string, notification>();
		private static bool _isInited_ = false;
		
		/// <summary>
		/// Later calls return at once; a noti_id repeated in the rows makes Dictionary.Add throw
		/// ArgumentException.
		/// </summary>
		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
				return;
			foreach(string[] obj in data)
			{
				notification instance = (notification)CreateInstance(obj);
				string key = instance.GetKeyInDict();
				_dict_.Add(key, instance);
			}	
			_isInited_ = true;
		}
		
		/// <summary>
		/// Five columns by position: columns 0, 2 and 3 are ints, columns 1 and 4 interned strings.
		/// </summary>
		private static notification CreateInstance(string[] objArr)
		{
			return new notification(){
				noti_id = CSVParser.GetAsInt(objArr[0]),
				noti_name = string.Intern(CSVParser.GetAsString(objArr[1])),
				noti_lnpn = CSVParser.GetAsInt(objArr[2]),
				noti_type = CSVParser.GetAsInt(objArr[3]),
				noti_sfx = string.Intern(CSVParser.GetAsString(objArr[4]))
			};
		}
		
		///<summary>
		///用于自定义查询方法的委托
		///</summary>
		public delegate bool notificationFilter(notification obj);
		
		private string GetKeyInDict()
		{
			return noti_id.ToString();
		}
		
		///<summary>
		///使用自定义委托表达式来查询需要的对象
		///</summary>
		///<param name="filter">自定义委托表达式</param>
		///<returns>满足自定义委托表达式的对象，以列表的形式返回</returns>
		public static List<notification> Find(notificationFilter filter)
		{
			List<notification> result = new List<notification>();
			foreach(KeyValuePair<string, notification> kvPair in _dict_)
			{
				if(filter(kvPair.Value))
					result.Add(kvPair.Value);
			}
			return result;
		}

		public static bool HasInstance( int noti_id )
		{
			string key = noti_id.ToString();
			return _dict_.ContainsKey(key);
		}
		
		/// <summary>
		/// A repeated noti_id logs a warning and the first object stays.
		/// </summary>
		public static void AddInstance(notification obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				UnityEngine.Debug.LogWarning("在名为"+"notification"+"的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}

		/// <summary>
		/// For noti_id 7 the key is "7". Null before Initialize; afterwards an id with no row
		/// throws Exception.
		/// </summary>
		public static notification GetInstance( int noti_id )
		{
			if(!_isInited_)
				return null;
			
			string key = noti_id.ToString();
			notification result = null;
			if (!_dict_.TryGetValue(key, out result))
			{
				throw new Exception("在名为"+"notification"+"的GDS文件中没有发现key : " + key );
			}
			return result;
		}
		public static int GetCount(){
			return _dict_.Count;
		}
	}
}
