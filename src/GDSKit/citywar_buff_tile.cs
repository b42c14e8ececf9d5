/*
 * Records which tile_id values appear in the citywar_buff_tile rows. Each row contributes only its
 * id, so HasInstance is the main question a caller can ask. Initialize must run first for any
 * answer to be true.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class citywar_buff_tile
	{
		private static Dictionary<string, citywar_buff_tile> _dict_ = new Dictionary<string, citywar_buff_tile>();

		private static bool _isInited_ = false;

		public delegate bool citywar_buff_tileFilter(citywar_buff_tile obj);

		public int tile_id;

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				citywar_buff_tile obj = CreateInstance(objArr);
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static citywar_buff_tile CreateInstance(string[] objArr)
		{
			citywar_buff_tile obj = new citywar_buff_tile();
			// Only column 0 is read. Any other cells in the row are ignored.
			obj.tile_id = CSVParser.GetAsInt(objArr[0]);
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(tile_id);
		}

		/// <summary>
		/// For example, tile_id 57 becomes "57". Storage and lookup build the key the same way.
		/// </summary>
		private static string MakeKey(int tile_id)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(tile_id);
			return keyBuilder.ToString();
		}

		public static List<citywar_buff_tile> Find(citywar_buff_tileFilter filter)
		{
			List<citywar_buff_tile> tmpList = new List<citywar_buff_tile>();
			foreach (KeyValuePair<string, citywar_buff_tile> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(int tile_id)
		{
			return _dict_.ContainsKey(MakeKey(tile_id));
		}

		public static citywar_buff_tile GetInstance(int tile_id)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(tile_id);
			citywar_buff_tile instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file citywar_buff_tile has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
