/*
 * Keeps one city_defense_repair row per fortress_level in a static dictionary. Each row holds
 * three float recovery values. Initialize loads the rows once. GetInstance maps a level to its
 * row, or throws when that level is missing.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class city_defense_repair
	{
		private static Dictionary<string, city_defense_repair> _dict_ = new Dictionary<string, city_defense_repair>();

		private static bool _isInited_ = false;

		public delegate bool city_defense_repairFilter(city_defense_repair obj);

		public int fortress_level;
		public float level_step_one_recovery;
		public float level_step_two_recovery;
		public float level_step_three_recovery;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				city_defense_repair obj = CreateInstance(objArr);
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static city_defense_repair CreateInstance(string[] objArr)
		{
			city_defense_repair obj = new city_defense_repair();
			obj.fortress_level = CSVParser.GetAsInt(objArr[0]);
			// The three float columns are read in positional order, one, two, three, from columns
			// 1 to 3.
			obj.level_step_one_recovery = CSVParser.GetAsFloat(objArr[1]);
			obj.level_step_two_recovery = CSVParser.GetAsFloat(objArr[2]);
			obj.level_step_three_recovery = CSVParser.GetAsFloat(objArr[3]);
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(fortress_level);
		}

		private static string MakeKey(int fortress_level)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(fortress_level);
			return keyBuilder.ToString();
		}

		public static List<city_defense_repair> Find(city_defense_repairFilter filter)
		{
			List<city_defense_repair> tmpList = new List<city_defense_repair>();
			foreach (KeyValuePair<string, city_defense_repair> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		/// <summary>
		/// This checks the dictionary only. Before Initialize it answers false, while GetInstance
		/// would return null.
		/// </summary>
		public static bool HasInstance(int fortress_level)
		{
			return _dict_.ContainsKey(MakeKey(fortress_level));
		}

		/// <summary>
		/// After Initialize, any fortress_level without a row throws, so the callers' range of
		/// levels must be covered by the loaded rows.
		/// </summary>
		public static city_defense_repair GetInstance(int fortress_level)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(fortress_level);
			city_defense_repair instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file city_defense_repair has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
