/*
 * Turns alliance_boss rows into objects and stores them in a static dictionary keyed by boss_id.
 * Initialize fills the dictionary once. GetInstance, HasInstance, Find and GetCount then read it.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class alliance_boss
	{
		private static Dictionary<string, alliance_boss> _dict_ = new Dictionary<string, alliance_boss>();

		private static bool _isInited_ = false;

		public delegate bool alliance_bossFilter(alliance_boss obj);

		public string boss_id;
		public string alliance_boss_name;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				alliance_boss obj = CreateInstance(objArr);
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static alliance_boss CreateInstance(string[] objArr)
		{
			alliance_boss obj = new alliance_boss();
			// string.Intern makes equal text from different rows share one string object. Both
			// columns go through it, so repeated ids or names cost one allocation.
			obj.boss_id = string.Intern(CSVParser.GetAsString(objArr[0]));
			obj.alliance_boss_name = string.Intern(CSVParser.GetAsString(objArr[1]));
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(boss_id);
		}

		private static string MakeKey(string boss_id)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(boss_id);
			return keyBuilder.ToString();
		}

		public static List<alliance_boss> Find(alliance_bossFilter filter)
		{
			List<alliance_boss> tmpList = new List<alliance_boss>();
			foreach (KeyValuePair<string, alliance_boss> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(string boss_id)
		{
			return _dict_.ContainsKey(MakeKey(boss_id));
		}

		/// <summary>
		/// Before Initialize this returns null. After Initialize, an unknown boss_id throws instead
		/// of returning null, so call HasInstance first when the id may be absent.
		/// </summary>
		public static alliance_boss GetInstance(string boss_id)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(boss_id);
			alliance_boss instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file alliance_boss has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
