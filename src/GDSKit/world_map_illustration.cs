/*
 * Holds world map illustration rows, each with a name, an icon and an order value, in a static
 * dictionary keyed by the name itself. Initialize loads them once from parsed string arrays.
 * GetInstance returns null before that and throws on an unknown name, while AddInstance,
 * HasInstance, Find and GetCount use the dictionary at any time.
 */
namespace GDSKit
{
	using System;
	using System.Text;
	using System.Collections.Generic;
	using UnityEngine;

	public sealed class world_map_illustration
	{
		public string world_map_illustration_name;
		public string world_map_illustration_icon;
		public int world_map_illustration_order;

		private static Dictionary<string, world_map_illustration> _dict_ = new Dictionary<string, world_map_illustration>();

		/// <summary>
		/// Set only after every row has been added; GetInstance checks it, and the other lookups do
		/// not.
		/// </summary>
		private static bool _isInited_ = false;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_) {
				return;
			}

			foreach (string[] objArr in data) {	
				world_map_illustration obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				_dict_.Add(key, obj);
			}

			_isInited_ = true;
		}
			

		/// <summary>
		/// Reads columns 0 to 2 (name, icon and order), so a row needs at least three fields.
		/// </summary>
		private static world_map_illustration CreateInstance(string[] objArr)
		{
			world_map_illustration instance = new world_map_illustration();
			instance.world_map_illustration_name=string.Intern(CSVParser.GetAsString(objArr[0]));
			instance.world_map_illustration_icon=string.Intern(CSVParser.GetAsString(objArr[1]));
			instance.world_map_illustration_order=CSVParser.GetAsInt(objArr[2]);
			return instance;
		}

		//根据索引获取Key
		private string GetKeyInDict()
		{
			StringBuilder keyBuilder = new StringBuilder();
			// The key is the name unchanged, so lookups use the exact, case-sensitive name as
			// given.
			keyBuilder.Append(world_map_illustration_name);
			string key = keyBuilder.ToString();
			return key;
		}

		//根据过滤器来查找实例
		public delegate bool world_map_illustrationFilter(world_map_illustration obj);

		/// <summary>
		/// Rows come back in dictionary order and are not sorted by world_map_illustration_order;
		/// callers must sort them themselves.
		/// </summary>
		public static List<world_map_illustration> Find(world_map_illustrationFilter filter)
		{
			List<world_map_illustration> tmpList = new List<world_map_illustration>();
			foreach (KeyValuePair<string, world_map_illustration> pair in _dict_) {
				if (filter(pair.Value)) {
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}
			
		//根据索引来查找实例
		public static bool HasInstance(string world_map_illustration_name)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(world_map_illustration_name);
			string searchKey = keyBuilder.ToString();
			return _dict_.ContainsKey(searchKey);
		}

		//添加实例
		public static void AddInstance(world_map_illustration obj)
		{
			// A second row with the same name is rejected with a warning, and the first one stays.
			string key = obj.GetKeyInDict();
			if (_dict_.ContainsKey(key)) {
				Debug.LogWarning("在名为world_map_illustration" + "的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}

		//根据索引来查找实例
		public static world_map_illustration GetInstance(string world_map_illustration_name)
		{
			// Null means the table is not loaded yet; after loading, an unknown name throws an
			// Exception.
			if (_isInited_ == false) {
				return null;
			}
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(world_map_illustration_name);
			string searchKey = keyBuilder.ToString();
			world_map_illustration instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance)) {
				throw new Exception("在名为world_map_illustration" + "的GDS文件中没有发现key : " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
