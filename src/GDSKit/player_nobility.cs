/*
 * Keeps nobility rows keyed by nobility_id, each with a list of buff ids and a float leadership
 * value. The rows are loaded once into a static dictionary that all lookups share. CreateInstance
 * turns one CSV row into an instance, and Initialize adds each one under the id's decimal text.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class player_nobility
	{
		private static Dictionary<string, player_nobility> _dict_ = new Dictionary<string, player_nobility>();

		private static bool _isInited_ = false;

		public delegate bool player_nobilityFilter(player_nobility obj);

		public int nobility_id;
		/// <summary>
		/// Created empty by the field initializer, so rows with no buff entries still give an empty
		/// list, never null.
		/// </summary>
		public List<int> rank_buff_id = new List<int>();
		public float rank_leader_ship;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				player_nobility obj = CreateInstance(objArr);
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static player_nobility CreateInstance(string[] objArr)
		{
			player_nobility obj = new player_nobility();
			obj.nobility_id = CSVParser.GetAsInt(objArr[0]);
			// Column 1 holds several values; each piece from GetAsMetaArray is parsed as an int
			// and appended in the order given.
			foreach (string meta in CSVParser.GetAsMetaArray(objArr[1]))
			{
				obj.rank_buff_id.Add(CSVParser.GetAsInt(meta));
			}
			// Column 2 is read as a float, so a row needs at least three columns.
			obj.rank_leader_ship = CSVParser.GetAsFloat(objArr[2]);
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(nobility_id);
		}

		private static string MakeKey(int nobility_id)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(nobility_id);
			return keyBuilder.ToString();
		}

		public static List<player_nobility> Find(player_nobilityFilter filter)
		{
			List<player_nobility> tmpList = new List<player_nobility>();
			foreach (KeyValuePair<string, player_nobility> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(int nobility_id)
		{
			return _dict_.ContainsKey(MakeKey(nobility_id));
		}

		public static player_nobility GetInstance(int nobility_id)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(nobility_id);
			player_nobility instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file player_nobility has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
