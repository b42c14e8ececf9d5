/*
 * Holds one reward list per login day, keyed by login_day as text in a static dictionary.
 * Initialize fills it once from parsed rows. GetInstance serves a day only after that, while
 * HasInstance and GetCount report on the dictionary at any time.
 */
using System;
using System.Collections.Generic;

namespace GDSKit
{
	public sealed class sevendays_login
	{
		/// <summary>
		/// One reward item: type, name and quantity, taken from parts 0, 1 and 2 of an element of
		/// cell 1.
		/// </summary>
		public class composed_sevendayslogin_reward_content
		{
			public int reward_type;

			public string reward_name;

			public int item_quantity;
		}

		public delegate bool sevendays_loginFilter(sevendays_login obj);

		public int login_day;

		public composed_sevendayslogin_reward_content[] sevendayslogin_reward_content;

		private static Dictionary<string, sevendays_login> _dict_ = new Dictionary<string, sevendays_login>();

		private static bool _isInited_;

		/// <summary>
		/// The loaded flag is set only after every row is stored. An exception part way through
		/// leaves the flag false, and a retry adds the earlier rows again, which throws on their
		/// keys.
		/// </summary>
		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] datum in data)
			{
				sevendays_login sevendays_login = CreateInstance(datum);
				string keyInDict = sevendays_login.GetKeyInDict();
				_dict_.Add(keyInDict, sevendays_login);
			}
			_isInited_ = true;
		}

		private static sevendays_login CreateInstance(string[] objArr)
		{
			sevendays_login sevendays_login = new sevendays_login();
			sevendays_login.login_day = CSVParser.GetAsInt(objArr[0]);
			// Cell 1 is split into elements and each element into parts; the reward array follows
			// the element order.
			string[] asStructArray = CSVParser.GetAsStructArray(objArr[1]);
			sevendays_login.sevendayslogin_reward_content = new composed_sevendayslogin_reward_content[asStructArray.Length];
			for (int i = 0; i < asStructArray.Length; i++)
			{
				composed_sevendayslogin_reward_content composed_sevendayslogin_reward_content = new composed_sevendayslogin_reward_content();
				string[] asMetaArray = CSVParser.GetAsMetaArray(asStructArray[i]);
				composed_sevendayslogin_reward_content.reward_type = CSVParser.GetAsInt(asMetaArray[0]);
				composed_sevendayslogin_reward_content.reward_name = string.Intern(CSVParser.GetAsString(asMetaArray[1]));
				composed_sevendayslogin_reward_content.item_quantity = CSVParser.GetAsInt(asMetaArray[2]);
				sevendays_login.sevendayslogin_reward_content[i] = composed_sevendayslogin_reward_content;
			}
			return sevendays_login;
		}

		private string GetKeyInDict()
		{
			return login_day.ToString();
		}

		public static List<sevendays_login> Find(sevendays_loginFilter filter)
		{
			List<sevendays_login> list = new List<sevendays_login>();
			foreach (KeyValuePair<string, sevendays_login> item in _dict_)
			{
				if (filter(item.Value))
				{
					list.Add(item.Value);
				}
			}
			return list;
		}

		/// <summary>
		/// Unlike GetInstance, this ignores the loaded flag and only checks the key.
		/// </summary>
		public static bool HasInstance(int login_day)
		{
			string key = login_day.ToString();
			return _dict_.ContainsKey(key);
		}

		public static void AddInstance(sevendays_login obj)
		{
			string keyInDict = obj.GetKeyInDict();
			if (_dict_.ContainsKey(keyInDict))
			{
				UnityEngine.Debug.LogWarning("在名为" + nameof(sevendays_login) + "的GDS文件中已经存在: " + keyInDict);
			}
			else
			{
				_dict_.Add(keyInDict, obj);
			}
		}

		/// <summary>
		/// Returns null before Initialize has completed. After it, a day not in the table throws an
		/// Exception with the key in its message.
		/// </summary>
		public static sevendays_login GetInstance(int login_day)
		{
			if (!_isInited_)
			{
				return null;
			}
			string key = login_day.ToString();
			sevendays_login value = null;
			if (!_dict_.TryGetValue(key, out value))
			{
				throw new Exception("在名为sevendays_login的GDS文件中没有发现key : " + key);
			}
			return value;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
