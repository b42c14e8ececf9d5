/*
 * Maps each player level number to its experience and general level cap, loaded once from CSV rows
 * into a shared static dictionary. Lookups take the int level and turn it into the same string key
 * used at load time.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class player_level
	{
		private static Dictionary<string, player_level> _dict_ = new Dictionary<string, player_level>();

		private static bool _isInited_ = false;

		public delegate bool player_levelFilter(player_level obj);

		public int level;
		public int player_exp;
		public int generallevel_limit;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				player_level obj = CreateInstance(objArr);
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static player_level CreateInstance(string[] objArr)
		{
			player_level obj = new player_level();
			obj.level = CSVParser.GetAsInt(objArr[0]);
			obj.player_exp = CSVParser.GetAsInt(objArr[1]);
			obj.generallevel_limit = CSVParser.GetAsInt(objArr[2]);
			return obj;
		}

		/// <summary>
		/// The key is the level's decimal text, so level 12 is stored under "12".
		/// </summary>
		private string GetKeyInDict()
		{
			return MakeKey(level);
		}

		/// <summary>
		/// HasInstance, GetInstance and the loader all go through this one method, which keeps
		/// load-time and lookup keys identical.
		/// </summary>
		private static string MakeKey(int level)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(level);
			return keyBuilder.ToString();
		}

		public static List<player_level> Find(player_levelFilter filter)
		{
			List<player_level> tmpList = new List<player_level>();
			foreach (KeyValuePair<string, player_level> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(int level)
		{
			return _dict_.ContainsKey(MakeKey(level));
		}

		/// <summary>
		/// Returns null before Initialize. Afterward, a level with no row, such as one past the
		/// last loaded level, throws instead of returning null.
		/// </summary>
		public static player_level GetInstance(int level)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(level);
			player_level instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file player_level has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
