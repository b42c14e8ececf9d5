/*
 * Loads quest quality rows into a static dictionary keyed by the quality number as text, and each
 * row carries a list of weighted rewards. Initialize turns every string[] row into an object
 * through CreateInstance and files it under GetKeyInDict. Lookups by quality go through
 * HasInstance and GetInstance, which build the same text key, and Find scans all rows.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GDSKit
{
	public sealed class daily_quest_quality
	{
		//以下自动生成，请勿手动编辑
		public int  quest_quality;
		public int  quest_stars;
		/// <summary>
		/// Filled from the single column 2. Each composed_quest_reward holds three ints taken from
		/// one sub-entry of that column.
		/// </summary>
		public composed_quest_reward[] quest_reward;
	public class composed_quest_reward
	{
		public int type;
		public int number;
		public int weight;
	}
		public int  refresh_weight;
		public int  gold_refresh_weight;
		public int  auto_legendary_refresh_weight;
		public int  auto_finish_time;

		#region _dict_
		private static Dictionary<string, daily_quest_quality> _dict_ = new Dictionary<string, daily_quest_quality>();
		private static bool _isInited_ = false;
		public static void Initialize(List<string[]> data)
		{
			if(_isInited_)
			{
				return;
			}
			foreach(string[] objArr in data)
			{
				daily_quest_quality obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				_dict_.Add(key, obj);
			}
			_isInited_ = true;
		}
		private static daily_quest_quality CreateInstance(string[] objArr)
		{
			daily_quest_quality obj = new daily_quest_quality();
			obj.quest_quality = CSVParser.GetAsInt(objArr[0]);
			obj.quest_stars = CSVParser.GetAsInt(objArr[1]);
			// CSVParser splits column 2 into entries and each entry into fields, and the reward
			// array gets one element per entry. An entry with fewer than three fields throws
			// IndexOutOfRangeException at strArr_3[2].
			string[] strArr_2 = CSVParser.GetAsStructArray(objArr[2]);
			obj.quest_reward = new composed_quest_reward[strArr_2.Length];
			for(int i = 0; i < strArr_2.Length; i++)
			{
				composed_quest_reward item = new composed_quest_reward();
				string[] strArr_3 = CSVParser.GetAsMetaArray(strArr_2[i]);
				item.type = CSVParser.GetAsInt(strArr_3[0]);
				item.number = CSVParser.GetAsInt(strArr_3[1]);
				item.weight = CSVParser.GetAsInt(strArr_3[2]);
				obj.quest_reward[i] = item;
			}
			// The whole reward list uses only one cell, so the remaining fields continue at column
			// 3. refresh_weight is column 3 and auto_finish_time is column 6, seven cells in all.
			obj.refresh_weight = CSVParser.GetAsInt(objArr[3]);
			obj.gold_refresh_weight = CSVParser.GetAsInt(objArr[4]);
			obj.auto_legendary_refresh_weight = CSVParser.GetAsInt(objArr[5]);
			obj.auto_finish_time = CSVParser.GetAsInt(objArr[6]);
			return obj;
		}
		private string GetKeyInDict()
		{
			// Quality 5 becomes key "5". HasInstance and GetInstance convert their int argument
			// the same way, so the keys stay comparable.
			return quest_quality.ToString();
		}
		public delegate bool daily_quest_qualityFilter(daily_quest_quality obj);
		public static List<daily_quest_quality> Find(daily_quest_qualityFilter filter)
		{
			List<daily_quest_quality> list = new List<daily_quest_quality>();
			foreach(var item in _dict_)
			{
				if(filter(item.Value))
				{
					list.Add(item.Value);
				}
			}
			return list;
		}
		public static bool HasInstance(int quest_quality)
		{
			string key = quest_quality.ToString();
			return _dict_.ContainsKey(key);
		}
		public static void AddInstance(daily_quest_quality obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				Debug.LogWarning("在名为daily_quest_quality的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}
		public static daily_quest_quality GetInstance(int quest_quality)
		{
			if(!_isInited_)
			{
				return null;
			}
			string key = quest_quality.ToString();
			daily_quest_quality ret = null;
			if(!_dict_.TryGetValue(key, out ret))
			{
				throw new System.Exception("在名为daily_quest_quality的GDS文件中没有发现key : " + key );
			}
			return ret;
		}
		public static int GetCount()
		{
			return _dict_.Count;
		}
	#endregion

	}
}
