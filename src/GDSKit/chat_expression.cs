/*
 * Turns chat_expression rows into objects keyed by expression_id. Each row supplies two int
 * columns and two interned string columns. Initialize fills the static dictionary once. Later
 * calls to GetInstance, HasInstance, Find and GetCount read it.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class chat_expression
	{
		private static Dictionary<string, chat_expression> _dict_ = new Dictionary<string, chat_expression>();

		private static bool _isInited_ = false;

		public delegate bool chat_expressionFilter(chat_expression obj);

		public int expression_id;
		public string expression_name;
		public string expression_icon;
		public int expression_type;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				chat_expression obj = CreateInstance(objArr);
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static chat_expression CreateInstance(string[] objArr)
		{
			chat_expression obj = new chat_expression();
			// Column 0 supplies the key. Two rows with the same id make Initialize throw at the
			// second one.
			obj.expression_id = CSVParser.GetAsInt(objArr[0]);
			obj.expression_name = string.Intern(CSVParser.GetAsString(objArr[1]));
			// Interning lets rows that name the same icon share one string instance.
			obj.expression_icon = string.Intern(CSVParser.GetAsString(objArr[2]));
			obj.expression_type = CSVParser.GetAsInt(objArr[3]);
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(expression_id);
		}

		private static string MakeKey(int expression_id)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(expression_id);
			return keyBuilder.ToString();
		}

		public static List<chat_expression> Find(chat_expressionFilter filter)
		{
			List<chat_expression> tmpList = new List<chat_expression>();
			foreach (KeyValuePair<string, chat_expression> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(int expression_id)
		{
			return _dict_.ContainsKey(MakeKey(expression_id));
		}

		/// <summary>
		/// When Initialize has not run, this returns null. When it has run, a missing id throws.
		/// </summary>
		public static chat_expression GetInstance(int expression_id)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(expression_id);
			chat_expression instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file chat_expression has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
