using System;
using System.Collections.Generic;
using UnityEngine;

namespace GDSKit
{
	/// <summary>
	/// alliance contribute entity.
	/// </summary>
	public sealed class alliance_contribute
	{
		/// <summary>
		/// One row of the contribution table, stored in a process-wide dictionary keyed by
		/// contribute_id as a decimal string, so id 12 is stored under "12". Every lookup converts
		/// the int the same way, so this key form must match GetKeyInDict.
		/// </summary>
		private static Dictionary< string, alliance_contribute > _dict_ = new Dictionary< string, alliance_contribute >();
		
		private static bool _isInited_ = false;
		
		public delegate bool alliance_contributeFilter(alliance_contribute obj);
		
		public int contribute_id;
		
		public class composed_contribute_content
		{
			public int contribute_type;
			public string contribute_name;
			public int contribute_quantity;
			
		}
		
		public composed_contribute_content contribute_content;
		
		public int contribute;
		
		public int alliance_resource;
		
		public float alliance_ex;
		
		/// <summary>
		/// Initialize with the specified data.
		/// </summary>
		/// <param name="data">Data.</param>
		public static void Initialize(List< string[] > data)
		{
			// A second call is ignored, so rows passed in later never replace the ones already
			// loaded.
			if (_isInited_)
			{
				return;
			}

			// Dictionary.Add throws on a repeated contribute_id in the sheet, unlike AddInstance,
			// which only warns.
			foreach (string[] objArr in data)
			{
				//1 create instance
				alliance_contribute obj = CreateInstance(objArr);
				//2 get instance key in dictionary
				string dictKey = obj.GetKeyInDict();
				//3 store instance in dictionary
				_dict_.Add(dictKey, obj);
			}
			
			// Set only after every row is stored. If a row throws, the flag stays false and the
			// rows before it remain in the dictionary.
			_isInited_ = true;
		}
		
		/// <summary>
		/// Creates the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		/// <param name="objArr">Object arr.</param>
		private static alliance_contribute CreateInstance(string[] objArr)
		{
			
			// Cells are read by fixed position: 0 id, 1 packed content, 2 contribute, 3
			// alliance_resource, 4 alliance_ex. A row with fewer than five cells throws
			// IndexOutOfRangeException.
			alliance_contribute obj = new alliance_contribute();
			
			//contribute_id Int32
			
			
			obj.contribute_id = CSVParser.GetAsInt(objArr[0]);
			
			//contribute_content StructData
			
			
			string[] contribute_content_data = CSVParser.GetAsStructData(objArr[1]);
			
			// The content cell must split into at least three parts, in the order type, name,
			// quantity.
			obj.contribute_content = new composed_contribute_content(); 
			
			//contribute_type Int32
			
			obj.contribute_content.contribute_type = CSVParser.GetAsInt(contribute_content_data[0]);
			
			//contribute_name String
			
			obj.contribute_content.contribute_name = string.Intern(CSVParser.GetAsString(contribute_content_data[1]));
			
			//contribute_quantity Int32
			
			obj.contribute_content.contribute_quantity = CSVParser.GetAsInt(contribute_content_data[2]);
			
			
			//contribute Int32
			
			
			obj.contribute = CSVParser.GetAsInt(objArr[2]);
			
			//alliance_resource Int32
			
			
			obj.alliance_resource = CSVParser.GetAsInt(objArr[3]);
			
			//alliance_ex Float
			
			
			obj.alliance_ex = CSVParser.GetAsFloat(objArr[4]);
			
			
			return obj;
		}
		
		/// <summary>
		/// Gets the key in dictionary.
		/// </summary>
		/// <returns>The key in dictionary.</returns>
		private string GetKeyInDict()
		{
			return contribute_id.ToString();
		}
		
		/// <summary>
		/// Find the specified filter.
		/// </summary>
		/// <param name="filter">Filter.</param>
		public static List< alliance_contribute > Find(alliance_contributeFilter filter)
		{
			List< alliance_contribute > retList = new List< alliance_contribute >();
			// Returns a new list on each call, but the rows in it are the stored objects, so
			// changing their fields changes the table. Dictionary order is not defined, so callers
			// needing an order must sort.
			foreach (KeyValuePair< string, alliance_contribute > kvp in _dict_)
			{
				if (filter(kvp.Value))
				{
					retList.Add(kvp.Value);
				}
			}
			return retList;
		}
		
						
		/// <summary>
		/// Determines whether this instance has instance the specified contribute_id.
		/// </summary>
		/// <returns><c>true</c> if this instance has instance the specified contribute_id; otherwise, <c>false</c>.</returns>
		/// <param name="contribute_id">Contribute identifier.</param>		
		public static bool HasInstance(int contribute_id)
		{
			string dictKey = contribute_id.ToString();
			// Does not check initialization, so before Initialize this is false for every id.
			return _dict_.ContainsKey(dictKey);
		}
		
						
		/// <summary>
		/// Adds the instance.
		/// </summary>
		/// <param name="obj">Object.</param>
		public static void AddInstance(alliance_contribute obj)
		{
			string dictKey  = obj.GetKeyInDict();
			
			// The existing row is kept and the new object is dropped with only a warning. A row
			// added here before Initialize makes Initialize throw if the sheet holds the same id.
			if (_dict_.ContainsKey(dictKey))
			{
				Debug.LogWarning("在名为alliance_contribute的GDS文件中已经存在: "+dictKey);
				return;
			}
			
			_dict_.Add(dictKey, obj);
		}
		
						
		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		/// <param name="contribute_id">Contribute identifier.</param>		
		public static alliance_contribute GetInstance(int contribute_id)
		{
			// Before Initialize this returns null. After it, a missing id throws, so callers must
			// handle both outcomes.
			if (!_isInited_)
			{
				return null;
			}

			string dictKey = contribute_id.ToString();
			alliance_contribute obj = null;
			if (!_dict_.TryGetValue(dictKey, out obj))
			{
				throw new Exception("在名为alliance_contribute的GDS文件中没有发现key : "+dictKey);
			}
			return obj;
		}
		
		
		/// <summary>
		/// Gets the count.
		/// </summary>
		/// <returns>The count.</returns>
		public static int GetCount()
		{
			return _dict_.Count;
		}
		
	}
}
