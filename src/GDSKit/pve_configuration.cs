/*
 * Stores per-tile PvE settings, refresh time and stamina cost, keyed by tile_name and loaded once
 * from parsed CSV rows. All instances share one static dictionary and init flag. Initialize fills
 * them, and GetInstance, HasInstance and Find only read them.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class pve_configuration
	{
		/// <summary>
		/// Keyed by tile_name alone, so each tile appears once; a second row for the same tile
		/// makes Initialize throw.
		/// </summary>
		private static Dictionary<string, pve_configuration> _dict_ = new Dictionary<string, pve_configuration>();

		private static bool _isInited_ = false;

		public delegate bool pve_configurationFilter(pve_configuration obj);

		public string tile_name;
		public int refresh_time;
		public int stamina_cost;

		/// <summary>
		/// Only the first call loads. Once _isInited_ is true, further calls return at once and
		/// ignore their data.
		/// </summary>
		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				pve_configuration obj = CreateInstance(objArr);
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static pve_configuration CreateInstance(string[] objArr)
		{
			pve_configuration obj = new pve_configuration();
			obj.tile_name = string.Intern(CSVParser.GetAsString(objArr[0]));
			obj.refresh_time = CSVParser.GetAsInt(objArr[1]);
			obj.stamina_cost = CSVParser.GetAsInt(objArr[2]);
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(tile_name);
		}

		private static string MakeKey(string tile_name)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(tile_name);
			return keyBuilder.ToString();
		}

		public static List<pve_configuration> Find(pve_configurationFilter filter)
		{
			List<pve_configuration> tmpList = new List<pve_configuration>();
			foreach (KeyValuePair<string, pve_configuration> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(string tile_name)
		{
			return _dict_.ContainsKey(MakeKey(tile_name));
		}

		/// <summary>
		/// Null before loading and an exception for an unknown tile after it; HasInstance gives a
		/// check that does not throw.
		/// </summary>
		public static pve_configuration GetInstance(string tile_name)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(tile_name);
			pve_configuration instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file pve_configuration has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
