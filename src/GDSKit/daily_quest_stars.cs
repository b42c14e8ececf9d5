/*
 * Keeps star-reward rows in a static dictionary keyed by their name text, and each row has an icon
 * text and a list of rewards. Initialize builds each row once through CreateInstance, reading four
 * cells, and stores it. Afterwards GetInstance and HasInstance look rows up by name and Find
 * filters all of them. Rows can also be added later through AddInstance, which skips names already
 * present and logs a warning.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GDSKit
{
	public sealed class daily_quest_stars
	{
		//以下自动生成，请勿手动编辑
		public string  quest_stars_name;
		public int  quest_stars;
		public string  quest_stars_reward_icon;
		public composed_quest_stars_reward[] quest_stars_reward;
	public class composed_quest_stars_reward
	{
		public int type;
		public string name;
		public int number;
	}

		#region _dict_
		private static Dictionary<string, daily_quest_stars> _dict_ = new Dictionary<string, daily_quest_stars>();
		private static bool _isInited_ = false;
		public static void Initialize(List<string[]> data)
		{
			if(_isInited_)
			{
				return;
			}
			foreach(string[] objArr in data)
			{
				daily_quest_stars obj = CreateInstance(objArr);
				string key = obj.GetKeyInDict();
				_dict_.Add(key, obj);
			}
			_isInited_ = true;
		}
		private static daily_quest_stars CreateInstance(string[] objArr)
		{
			daily_quest_stars obj = new daily_quest_stars();
			obj.quest_stars_name = string.Intern(CSVParser.GetAsString(objArr[0]));
			obj.quest_stars = CSVParser.GetAsInt(objArr[1]);
			obj.quest_stars_reward_icon = string.Intern(CSVParser.GetAsString(objArr[2]));
			// CSVParser splits column 3 into entries, one per reward, and each entry into type,
			// name and number. A missing field in an entry throws IndexOutOfRangeException.
			string[] strArr_3 = CSVParser.GetAsStructArray(objArr[3]);
			obj.quest_stars_reward = new composed_quest_stars_reward[strArr_3.Length];
			for(int i = 0; i < strArr_3.Length; i++)
			{
				composed_quest_stars_reward item = new composed_quest_stars_reward();
				string[] strArr_4 = CSVParser.GetAsMetaArray(strArr_3[i]);
				item.type = CSVParser.GetAsInt(strArr_4[0]);
				// Reward names are interned like the top-level texts, so equal names share one
				// string instance.
				item.name = string.Intern(CSVParser.GetAsString(strArr_4[1]));
				item.number = CSVParser.GetAsInt(strArr_4[2]);
				obj.quest_stars_reward[i] = item;
			}
			return obj;
		}
		private string GetKeyInDict()
		{
			return quest_stars_name.ToString();
		}
		public delegate bool daily_quest_starsFilter(daily_quest_stars obj);
		public static List<daily_quest_stars> Find(daily_quest_starsFilter filter)
		{
			List<daily_quest_stars> list = new List<daily_quest_stars>();
			foreach(var item in _dict_)
			{
				if(filter(item.Value))
				{
					list.Add(item.Value);
				}
			}
			return list;
		}
		/// <summary>
		/// A null name throws NullReferenceException from ToString rather than returning false.
		/// </summary>
		public static bool HasInstance(string quest_stars_name)
		{
			string key = quest_stars_name.ToString();
			return _dict_.ContainsKey(key);
		}
		public static void AddInstance(daily_quest_stars obj)
		{
			string key = obj.GetKeyInDict();
			if(_dict_.ContainsKey(key))
			{
				Debug.LogWarning("在名为daily_quest_stars的GDS文件中已经存在: " + key);
				return;
			}
			_dict_.Add(key, obj);
		}
		public static daily_quest_stars GetInstance(string quest_stars_name)
		{
			// Returns null before Initialize but throws for an unknown name afterwards, so callers
			// have to handle both cases.
			if(!_isInited_)
			{
				return null;
			}
			string key = quest_stars_name.ToString();
			daily_quest_stars ret = null;
			if(!_dict_.TryGetValue(key, out ret))
			{
				throw new System.Exception("在名为daily_quest_stars的GDS文件中没有发现key : " + key );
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
