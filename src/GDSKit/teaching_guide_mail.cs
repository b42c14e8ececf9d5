/*
 * Stores the rows of a table by mail_id in a static dictionary loaded once by Initialize, which
 * reads only each row's first column. The lookup, search and count methods all read that one
 * dictionary afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class teaching_guide_mail
	{
		private static Dictionary<string, teaching_guide_mail> _dict_ = new Dictionary<string, teaching_guide_mail>();

		private static bool _isInited_ = false;

		public delegate bool teaching_guide_mailFilter(teaching_guide_mail obj);

		public int mail_id;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				teaching_guide_mail obj = CreateInstance(objArr);
				// A repeated mail_id makes Add throw ArgumentException before _isInited_ is set.
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static teaching_guide_mail CreateInstance(string[] objArr)
		{
			teaching_guide_mail obj = new teaching_guide_mail();
			obj.mail_id = CSVParser.GetAsInt(objArr[0]);
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(mail_id);
		}

		/// <summary>
		/// The key is the id as decimal text, e.g. 105 gives "105".
		/// </summary>
		private static string MakeKey(int mail_id)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(mail_id);
			return keyBuilder.ToString();
		}

		public static List<teaching_guide_mail> Find(teaching_guide_mailFilter filter)
		{
			List<teaching_guide_mail> tmpList = new List<teaching_guide_mail>();
			foreach (KeyValuePair<string, teaching_guide_mail> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		/// <summary>
		/// No _isInited_ check here, so before loading every id reports false.
		/// </summary>
		public static bool HasInstance(int mail_id)
		{
			return _dict_.ContainsKey(MakeKey(mail_id));
		}

		public static teaching_guide_mail GetInstance(int mail_id)
		{
			// Returns null while nothing is loaded; once loaded, an unknown id throws with the key
			// in the message.
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(mail_id);
			teaching_guide_mail instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file teaching_guide_mail has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			// Zero before Initialize has run.
			return _dict_.Count;
		}
	}
}
