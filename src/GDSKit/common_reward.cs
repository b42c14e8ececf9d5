/*
 * Indexes common_reward rows by their string reward_id. Initialize builds the static dictionary
 * once, and lookups return the stored objects.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class common_reward
	{
		private static Dictionary<string, common_reward> _dict_ = new Dictionary<string, common_reward>();

		private static bool _isInited_ = false;

		public delegate bool common_rewardFilter(common_reward obj);

		public string reward_id;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				common_reward obj = CreateInstance(objArr);
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static common_reward CreateInstance(string[] objArr)
		{
			common_reward obj = new common_reward();
			// The interned id is both the key and the field. Repeated ids still make Add throw.
			obj.reward_id = string.Intern(CSVParser.GetAsString(objArr[0]));
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(reward_id);
		}

		/// <summary>
		/// The key is the reward_id text unchanged. An id that differs only in case or in spacing
		/// is a different key.
		/// </summary>
		private static string MakeKey(string reward_id)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(reward_id);
			return keyBuilder.ToString();
		}

		public static List<common_reward> Find(common_rewardFilter filter)
		{
			List<common_reward> tmpList = new List<common_reward>();
			foreach (KeyValuePair<string, common_reward> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(string reward_id)
		{
			return _dict_.ContainsKey(MakeKey(reward_id));
		}

		public static common_reward GetInstance(string reward_id)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(reward_id);
			common_reward instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file common_reward has no key: " + searchKey);
			}
			return instance;
		}

		/// <summary>
		/// Returns 0 until Initialize has stored at least one row.
		/// </summary>
		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
