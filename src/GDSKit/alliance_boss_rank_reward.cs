/*
 * Stores alliance_boss_rank_reward rows by rank_id in a static dictionary that is filled once by
 * Initialize. The other members only read that dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class alliance_boss_rank_reward
	{
		private static Dictionary<string, alliance_boss_rank_reward> _dict_ = new Dictionary<string, alliance_boss_rank_reward>();

		private static bool _isInited_ = false;

		public delegate bool alliance_boss_rank_rewardFilter(alliance_boss_rank_reward obj);

		public int rank_id;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				alliance_boss_rank_reward obj = CreateInstance(objArr);
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static alliance_boss_rank_reward CreateInstance(string[] objArr)
		{
			alliance_boss_rank_reward obj = new alliance_boss_rank_reward();
			obj.rank_id = CSVParser.GetAsInt(objArr[0]);
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(rank_id);
		}

		private static string MakeKey(int rank_id)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(rank_id);
			return keyBuilder.ToString();
		}

		/// <summary>
		/// Each call builds a new list by scanning every entry and calling filter once per entry.
		/// The order follows the dictionary's enumeration, not the row order. A null filter throws
		/// on the first entry, but only when the dictionary is not empty.
		/// </summary>
		public static List<alliance_boss_rank_reward> Find(alliance_boss_rank_rewardFilter filter)
		{
			List<alliance_boss_rank_reward> tmpList = new List<alliance_boss_rank_reward>();
			foreach (KeyValuePair<string, alliance_boss_rank_reward> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		/// <summary>
		/// This does not check the initialized flag. Before Initialize the dictionary is empty, so
		/// the answer is false.
		/// </summary>
		public static bool HasInstance(int rank_id)
		{
			return _dict_.ContainsKey(MakeKey(rank_id));
		}

		public static alliance_boss_rank_reward GetInstance(int rank_id)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(rank_id);
			alliance_boss_rank_reward instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file alliance_boss_rank_reward has no key: " + searchKey);
			}
			return instance;
		}

		/// <summary>
		/// The number of distinct rank_id rows stored. It is 0 before Initialize.
		/// </summary>
		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
