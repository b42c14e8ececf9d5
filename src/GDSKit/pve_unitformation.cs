/*
 * Holds PvE formations keyed by tile name, tile level and team index together, each with an array
 * of squads and a list of positions. CreateInstance unpacks two packed columns, a struct array of
 * squads and a list of ints. Initialize stores the results once in a shared static dictionary.
 * Lookups rebuild the same composite key from their three arguments.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GDSKit
{
	public sealed class pve_unitformation
	{
		private static Dictionary<string, pve_unitformation> _dict_ = new Dictionary<string, pve_unitformation>();

		private static bool _isInited_ = false;

		public delegate bool pve_unitformationFilter(pve_unitformation obj);

		public string tile_name;
		public int tile_level;
		public int team_index;

		/// <summary>
		/// One squad entry: general name and level plus troop name and count, in that column order.
		/// </summary>
		public class composed_squad
		{
			public string general_name;
			public int general_level;
			public string pvetroop_name;
			public int pvetroop_quantity;
		}

		public composed_squad[] squad;
		public List<int> positions = new List<int>();

		public static void Initialize(List<string[]> data)
		{
			if (_isInited_)
			{
				return;
			}
			foreach (string[] objArr in data)
			{
				pve_unitformation obj = CreateInstance(objArr);
				_dict_.Add(obj.GetKeyInDict(), obj);
			}
			_isInited_ = true;
		}

		private static pve_unitformation CreateInstance(string[] objArr)
		{
			pve_unitformation obj = new pve_unitformation();
			obj.tile_name = string.Intern(CSVParser.GetAsString(objArr[0]));
			obj.tile_level = CSVParser.GetAsInt(objArr[1]);
			obj.team_index = CSVParser.GetAsInt(objArr[2]);
			// Column 3 is split into one string per squad, and each of those is split again into
			// four parts. A squad with fewer than four parts throws IndexOutOfRangeException.
			string[] squad_data = CSVParser.GetAsStructArray(objArr[3]);
			// Sized from the split, so squad has exactly one element per struct entry and no null
			// slots once the loop ends.
			obj.squad = new composed_squad[squad_data.Length];
			for (int i = 0; i < squad_data.Length; i++)
			{
				string[] parts = CSVParser.GetAsMetaArray(squad_data[i]);
				composed_squad val = new composed_squad();
				val.general_name = string.Intern(CSVParser.GetAsString(parts[0]));
				val.general_level = CSVParser.GetAsInt(parts[1]);
				val.pvetroop_name = string.Intern(CSVParser.GetAsString(parts[2]));
				val.pvetroop_quantity = CSVParser.GetAsInt(parts[3]);
				obj.squad[i] = val;
			}
			// Column 4 becomes the positions list, parsed as ints in source order.
			foreach (string meta in CSVParser.GetAsMetaArray(objArr[4]))
			{
				obj.positions.Add(CSVParser.GetAsInt(meta));
			}
			return obj;
		}

		private string GetKeyInDict()
		{
			return MakeKey(tile_name, tile_level, team_index);
		}

		/// <summary>
		/// Joins the three parts with '^', so ("hill", 3, 1) gives "hill^3^1". The separator keeps
		/// ("a", 12, 3) and ("a1", 2, 3) apart as "a^12^3" and "a1^2^3".
		/// </summary>
		private static string MakeKey(string tile_name, int tile_level, int team_index)
		{
			StringBuilder keyBuilder = new StringBuilder();
			keyBuilder.Append(tile_name);
			keyBuilder.Append('^');
			keyBuilder.Append(tile_level);
			keyBuilder.Append('^');
			keyBuilder.Append(team_index);
			return keyBuilder.ToString();
		}

		public static List<pve_unitformation> Find(pve_unitformationFilter filter)
		{
			List<pve_unitformation> tmpList = new List<pve_unitformation>();
			foreach (KeyValuePair<string, pve_unitformation> pair in _dict_)
			{
				if (filter(pair.Value))
				{
					tmpList.Add(pair.Value);
				}
			}
			return tmpList;
		}

		public static bool HasInstance(string tile_name, int tile_level, int team_index)
		{
			return _dict_.ContainsKey(MakeKey(tile_name, tile_level, team_index));
		}

		public static pve_unitformation GetInstance(string tile_name, int tile_level, int team_index)
		{
			if (_isInited_ == false)
			{
				return null;
			}
			string searchKey = MakeKey(tile_name, tile_level, team_index);
			pve_unitformation instance = null;
			if (!_dict_.TryGetValue(searchKey, out instance))
			{
				throw new Exception("GDS file pve_unitformation has no key: " + searchKey);
			}
			return instance;
		}

		public static int GetCount()
		{
			return _dict_.Count;
		}
	}
}
