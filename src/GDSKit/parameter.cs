/*
 * Loads name/value text rows into a static table keyed by parameter_name and serves lookups from
 * it. Every instance shares the one _dict_ and _isInited_ flag, so the table is process-wide and
 * only the first Initialize call fills it. Initialize must run before GetInstance can return
 * anything.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class parameter
	{
		/// <summary>
		/// Keyed by the string MakeKey builds, which here is the name itself, so names must be
		/// unique across rows.
		/// </summary>
		private static Dictionary<string, parameter> _dict_ = new Dictionary<string, parameter>();

		private static bool _isInited_ = false;

		public delegate bool parameterFilter(parameter obj);

		public string parameter_name;
		public string parameter_value;

		/// <summary>
		/// Each row needs at least two columns. A repeated name makes Dictionary.Add throw, and the
		/// flag is set only after every row has been added.
		/// </summary>
		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				parameter obj = CreateInstance(objArr);
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static parameter CreateInstance(string[] objArr)
		{
			parameter obj = new parameter();
			obj.parameter_name = string.Intern(CSVParser.GetAsString(objArr[0]));
			obj.parameter_value = string.Intern(CSVParser.GetAsString(objArr[1]));
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(parameter_name);
		}

		private static string MakeKey(string parameter_name)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(parameter_name);
			return keyBuilder.ToString();
		}

		public static List<parameter> Find(parameterFilter filter)
		{
			List<parameter> tmpList = new List<parameter>();
			foreach (KeyValuePair<string, parameter> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(string parameter_name)
		{
			return _dict_.ContainsKey(MakeKey(parameter_name));
		}

		/// <summary>
		/// Returns null until Initialize has run, but throws for an unknown name afterward, so call
		/// HasInstance first when a name may be absent.
		/// </summary>
		public static parameter GetInstance(string parameter_name)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(parameter_name);
			parameter instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file parameter has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
