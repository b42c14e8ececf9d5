/*
 * Turns rows of text fields into arena_robot records and keeps them in one static table keyed by
 * the decimal text of rank_id. Initialize must run first: it parses every row through
 * CreateInstance and fills the table, and only the first call does anything. GetInstance returns
 * null until then and throws for a missing key afterward, while HasInstance, Find, AddInstance and
 * GetCount read or change the table whatever the flag says. Each record holds three rank numbers
 * plus four squads, each squad paired with its own list of integer positions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
	/// <summary>
	/// arena robot entity.
	/// </summary>
	public sealed class arena_robot
	{
		/// <summary>
		/// Shared by every lookup method; rank_id 5 is stored under "5", and each accessor rebuilds
		/// that same string from its int argument.
		/// </summary>
		private static Dictionary< string, arena_robot > _dict_ = new Dictionary< string, arena_robot >();
		
		/// <summary>
		/// Set only after the whole Initialize loop finishes; if a row throws first, the rows added
		/// before it stay in the table and the flag stays false.
		/// </summary>
		private static bool _isInited_ = false;
		
		public delegate bool arena_robotFilter(arena_robot obj);
		
		/// <summary>
		/// Serves as the record's key.
		/// </summary>
		public int rank_id;
		
		public int rank_low;
		
		public int rank_up;
		
		/// <summary>
		/// The four squad types have the same four fields but are separate types, so an entry from
		/// one squad array cannot be stored in another.
		/// </summary>
		public class composed_squad_a
		{
			public string general_name;
			public int general_level;
			public string pvetroop_name;
			public int pvetroop_quantity;
			
		}
		
		public composed_squad_a[] squad_a;
		
		/// <summary>
		/// Created with the record, so CreateInstance can add to it directly; its length is parsed
		/// separately from squad_a and need not match the number of squad_a entries.
		/// </summary>
		public List<int> squad_a_positions = new List<int>();
		
		public class composed_squad_b
		{
			public string general_name;
			public int general_level;
			public string pvetroop_name;
			public int pvetroop_quantity;
			
		}
		
		public composed_squad_b[] squad_b;
		
		public List<int> squad_b_positions = new List<int>();
		
		public class composed_squad_c
		{
			public string general_name;
			public int general_level;
			public string pvetroop_name;
			public int pvetroop_quantity;
			
		}
		
		public composed_squad_c[] squad_c;
		
		public List<int> squad_c_positions = new List<int>();
		
		public class composed_squad_d
		{
			public string general_name;
			public int general_level;
			public string pvetroop_name;
			public int pvetroop_quantity;
			
		}
		
		public composed_squad_d[] squad_d;
		
		public List<int> squad_d_positions = new List<int>();
		
		/// <summary>
		/// Initialize with the specified data.
		/// </summary>
		/// <param name="data">Data.</param>
		public static void Initialize(List< string[] > data)
		{
			// Later calls return at once, even when given different data.
			if (_isInited_)
			{
				return;
			}

			// Dictionary.Add throws on a repeated rank_id, so one duplicate row stops the load and
			// leaves the table partly filled.
			foreach (string[] objArr in data)
			{
				//1 create instance
				arena_robot obj = CreateInstance(objArr);
				//2 get instance key in dictionary
				string dictKey = obj.GetKeyInDict();
				//3 store instance in dictionary
				_dict_.Add(dictKey, obj);
			}
			
			// Only now does GetInstance start returning records.
			_isInited_ = true;
		}
		
		/// <summary>
		/// Creates the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		/// <param name="objArr">Object arr.</param>
		private static arena_robot CreateInstance(string[] objArr)
		{
			
			// Reads fixed columns: 0 to 2 are rank_id, rank_low and rank_up, and 3 to 10 alternate
			// between a squad array and its positions for squads a to d, so a row needs at least
			// eleven fields.
			arena_robot obj = new arena_robot();
			
			//rank_id Int32
			
			
			obj.rank_id = CSVParser.GetAsInt(objArr[0]);
			
			//rank_low Int32
			
			
			obj.rank_low = CSVParser.GetAsInt(objArr[1]);
			
			//rank_up Int32
			
			
			obj.rank_up = CSVParser.GetAsInt(objArr[2]);
			
			//squad_a StructArray

			string[] squad_a_data = CSVParser.GetAsStructArray(objArr[3]);

			// Sized from the parsed entry count, so an entry count of zero gives an empty array,
			// not null.
			obj.squad_a = new composed_squad_a[squad_a_data.Length]; 

			for(int index_squad_a = 0 ; index_squad_a < squad_a_data.Length ; index_squad_a++)
			{
				composed_squad_a obj_squad_a = new composed_squad_a();			
				// Each entry is split again into four parts read in order as general name, general
				// level, troop name and troop quantity; an entry with fewer than four parts throws
				// an index error.
				string[] _obj_squad_a = CSVParser.GetAsMetaArray(squad_a_data[index_squad_a]);
				//general_name String
				
				obj_squad_a.general_name = string.Intern(CSVParser.GetAsString(_obj_squad_a[0]));
				//general_level Int32
				
				obj_squad_a.general_level = CSVParser.GetAsInt(_obj_squad_a[1]);
				//pvetroop_name String
				
				obj_squad_a.pvetroop_name = string.Intern(CSVParser.GetAsString(_obj_squad_a[2]));
				//pvetroop_quantity Int32
				
				obj_squad_a.pvetroop_quantity = CSVParser.GetAsInt(_obj_squad_a[3]);
				// Entries keep the order they had in the column.
				obj.squad_a[index_squad_a] = obj_squad_a;
			}
			
			//squad_a_positions
			string[] squad_a_positions_data = CSVParser.GetAsMetaArray(objArr[4]);

			// Each position text becomes one int, in column order, so a column of three values
			// gives a list of three.
			foreach(string str in squad_a_positions_data)
			{
				obj.squad_a_positions.Add(CSVParser.GetAsInt(str));} 
			//squad_b StructArray

			string[] squad_b_data = CSVParser.GetAsStructArray(objArr[5]);

			// Squads b, c and d repeat the squad_a steps, reading columns 5 and 6, 7 and 8, then 9
			// and 10.
			obj.squad_b = new composed_squad_b[squad_b_data.Length]; 

			for(int index_squad_b = 0 ; index_squad_b < squad_b_data.Length ; index_squad_b++)
			{
				composed_squad_b obj_squad_b = new composed_squad_b();			
				string[] _obj_squad_b = CSVParser.GetAsMetaArray(squad_b_data[index_squad_b]);
				//general_name String
				
				obj_squad_b.general_name = string.Intern(CSVParser.GetAsString(_obj_squad_b[0]));
				//general_level Int32
				
				obj_squad_b.general_level = CSVParser.GetAsInt(_obj_squad_b[1]);
				//pvetroop_name String
				
				obj_squad_b.pvetroop_name = string.Intern(CSVParser.GetAsString(_obj_squad_b[2]));
				//pvetroop_quantity Int32
				
				obj_squad_b.pvetroop_quantity = CSVParser.GetAsInt(_obj_squad_b[3]);
				obj.squad_b[index_squad_b] = obj_squad_b;
			}
			
			//squad_b_positions
			string[] squad_b_positions_data = CSVParser.GetAsMetaArray(objArr[6]);

			foreach(string str in squad_b_positions_data)
			{
				obj.squad_b_positions.Add(CSVParser.GetAsInt(str));} 
			//squad_c StructArray

			string[] squad_c_data = CSVParser.GetAsStructArray(objArr[7]);

			obj.squad_c = new composed_squad_c[squad_c_data.Length]; 

			for(int index_squad_c = 0 ; index_squad_c < squad_c_data.Length ; index_squad_c++)
			{
				composed_squad_c obj_squad_c = new composed_squad_c();			
				string[] _obj_squad_c = CSVParser.GetAsMetaArray(squad_c_data[index_squad_c]);
				//general_name String
				
				obj_squad_c.general_name = string.Intern(CSVParser.GetAsString(_obj_squad_c[0]));
				//general_level Int32
				
				obj_squad_c.general_level = CSVParser.GetAsInt(_obj_squad_c[1]);
				//pvetroop_name String
				
				obj_squad_c.pvetroop_name = string.Intern(CSVParser.GetAsString(_obj_squad_c[2]));
				//pvetroop_quantity Int32
				
				obj_squad_c.pvetroop_quantity = CSVParser.GetAsInt(_obj_squad_c[3]);
				obj.squad_c[index_squad_c] = obj_squad_c;
			}
			
			//squad_c_positions
			string[] squad_c_positions_data = CSVParser.GetAsMetaArray(objArr[8]);

			foreach(string str in squad_c_positions_data)
			{
				obj.squad_c_positions.Add(CSVParser.GetAsInt(str));} 
			//squad_d StructArray

			string[] squad_d_data = CSVParser.GetAsStructArray(objArr[9]);

			obj.squad_d = new composed_squad_d[squad_d_data.Length]; 

			for(int index_squad_d = 0 ; index_squad_d < squad_d_data.Length ; index_squad_d++)
			{
				composed_squad_d obj_squad_d = new composed_squad_d();			
				string[] _obj_squad_d = CSVParser.GetAsMetaArray(squad_d_data[index_squad_d]);
				//general_name String
				
				obj_squad_d.general_name = string.Intern(CSVParser.GetAsString(_obj_squad_d[0]));
				//general_level Int32
				
				obj_squad_d.general_level = CSVParser.GetAsInt(_obj_squad_d[1]);
				//pvetroop_name String
				
				obj_squad_d.pvetroop_name = string.Intern(CSVParser.GetAsString(_obj_squad_d[2]));
				//pvetroop_quantity Int32
				
				obj_squad_d.pvetroop_quantity = CSVParser.GetAsInt(_obj_squad_d[3]);
				obj.squad_d[index_squad_d] = obj_squad_d;
			}
			
			//squad_d_positions
			string[] squad_d_positions_data = CSVParser.GetAsMetaArray(objArr[10]);

			foreach(string str in squad_d_positions_data)
			{
				obj.squad_d_positions.Add(CSVParser.GetAsInt(str));} 
			
			
			return obj;
		}
		
		/// <summary>
		/// Gets the key in dictionary.
		/// </summary>
		/// <returns>The key in dictionary.</returns>
		private string GetKeyInDict()
		{
			// Uses the same int-to-string conversion as the lookups, so keys from rows and from
			// callers agree.
			return rank_id.ToString();
		}
		
		/// <summary>
		/// Find the specified filter.
		/// </summary>
		/// <param name="filter">Filter.</param>
		public static List< arena_robot > Find(arena_robotFilter filter)
		{
			List< arena_robot > retList = new List< arena_robot >();
			// Returns a new list every call, empty when nothing matches; its order is the
			// dictionary's enumeration order, not rank order.
			foreach (KeyValuePair< string, arena_robot > kvp in _dict_)
			{
				if (filter(kvp.Value))
				{
					retList.Add(kvp.Value);
				}
			}
			return retList;
		}
		
						
		/// <summary>
		/// Determines whether this instance has instance the specified rank_id.
		/// </summary>
		/// <returns><c>true</c> if this instance has instance the specified rank_id; otherwise, <c>false</c>.</returns>
		/// <param name="rank_id">Rank identifier.</param>		
		public static bool HasInstance(int rank_id)
		{
			// Gives false before Initialize unless AddInstance has already put the key in.
			string dictKey = rank_id.ToString();
			return _dict_.ContainsKey(dictKey);
		}
		
						
		/// <summary>
		/// Adds the instance.
		/// </summary>
		/// <param name="obj">Object.</param>
		public static void AddInstance(arena_robot obj)
		{
			string dictKey  = obj.GetKeyInDict();
			
			// A duplicate is logged and dropped, so the record already in the table is kept. A
			// record added here before Initialize makes Initialize's Add throw when a row has the
			// same rank_id.
			if (_dict_.ContainsKey(dictKey))
			{
				Debug.LogWarning("在名为arena_robot的GDS文件中已经存在: "+dictKey);
				return;
			}
			
			_dict_.Add(dictKey, obj);
		}
		
						
		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		/// <param name="rank_id">Rank identifier.</param>		
		public static arena_robot GetInstance(int rank_id)
		{
			// Returning null here means callers cannot tell a table that was never loaded from a
			// null record.
			if (!_isInited_)
			{
				return null;
			}

			string dictKey = rank_id.ToString();
			arena_robot obj = null;
			// A missing key after loading throws, not returns null, so callers unsure of a key
			// should call HasInstance first.
			if (!_dict_.TryGetValue(dictKey, out obj))
			{
				throw new Exception("在名为arena_robot的GDS文件中没有发现key : "+dictKey);
			}
			return obj;
		}
		
		
		/// <summary>
		/// Gets the count.
		/// </summary>
		/// <returns>The count.</returns>
		public static int GetCount()
		{
			// Counts rows from Initialize plus any records accepted by AddInstance.
			return _dict_.Count;
		}
		
	}
}
