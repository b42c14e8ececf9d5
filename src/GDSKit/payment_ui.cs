/*
 * Holds the payment UI rows keyed by commodity_id, each carrying a small nested record of icon and
 * hot flag parsed from one packed column. Initialize loads the shared static dictionary on its
 * first call only, and the lookup methods read that same dictionary afterward.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class payment_ui
	{
		private static Dictionary<string, payment_ui> _dict_ = new Dictionary<string, payment_ui>();

		private static bool _isInited_ = false;

		public delegate bool payment_uiFilter(payment_ui obj);

		public string commodity_id;

		/// <summary>
		/// Built only by CreateInstance from the packed second column, one instance per row.
		/// </summary>
		public class composed_style_param_orig
		{
			public string icon;
			public int is_hot;
		}

		public composed_style_param_orig style_param_orig;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				payment_ui obj = CreateInstance(objArr);
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static payment_ui CreateInstance(string[] objArr)
		{
			payment_ui obj = new payment_ui();
			obj.commodity_id = string.Intern(CSVParser.GetAsString(objArr[0]));
			// Column 1 is one struct-encoded cell that GetAsStructData splits. The first piece
			// becomes icon and the second becomes is_hot, so fewer than two pieces throws
			// IndexOutOfRangeException.
			string[] style_param_orig_data = CSVParser.GetAsStructData(objArr[1]);
			obj.style_param_orig = new composed_style_param_orig();
			obj.style_param_orig.icon = string.Intern(CSVParser.GetAsString(style_param_orig_data[0]));
			obj.style_param_orig.is_hot = CSVParser.GetAsInt(style_param_orig_data[1]);
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(commodity_id);
		}

		private static string MakeKey(string commodity_id)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(commodity_id);
			return keyBuilder.ToString();
		}

		public static List<payment_ui> Find(payment_uiFilter filter)
		{
			List<payment_ui> tmpList = new List<payment_ui>();
			foreach (KeyValuePair<string, payment_ui> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(string commodity_id)
		{
			return _dict_.ContainsKey(MakeKey(commodity_id));
		}

		/// <summary>
		/// Null before loading. After loading, an unknown id throws with the id in the message
		/// rather than returning null.
		/// </summary>
		public static payment_ui GetInstance(string commodity_id)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(commodity_id);
			payment_ui instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file payment_ui has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
