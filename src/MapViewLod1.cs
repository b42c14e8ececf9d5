/*
 * Lays out and refreshes the zoomed-out world map. It sizes a background from the hex layout and
 * places markers for the player's city, alliance members, top alliance main halls and the cities
 * from the city_war table. It also tints fortress and capital flags by camp. Init runs the
 * placement steps once, while the Sync methods, OnFortressWarInfo and SetCapitalFlag are called
 * later with fresh proxy or server data. Each Sync method reuses the markers already in its
 * dictionary, clones new ones from a template only when it runs out, and destroys any left over.
 * The same dictionaries map every marker back to its tile coordinate, which GetClickedPos uses to
 * turn hit objects into a map coordinate, checking marker kinds in a fixed priority order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GDSKit;

public class MapViewLod1 : MonoBehaviour {

	[HideInInspector]
	public Camera MapCamera;
	
	// Map Layout Settings
	public MapLayout		Layout;
	public GameObject		Background;	// background object to layout the bounds
	/// <summary>
	/// GetSize divides by this, so a larger rate gives a smaller background scale; OnDrawGizmos
	/// multiplies it back to draw the full extent.
	/// </summary>
	public Vector2			ContentRate;	// the propotion of opengl world to content (which determines the resolution of content)
	// PLayer stuff
	public GameObject		MyCityFlag;
	public GameObject		KingFlag;
	public GameObject		Fortress_w_n;
	public GameObject		Fortress_n_e;
	public GameObject		Fortress_e_s;
	public GameObject		Fortress_s_w;
	/// <summary>
	/// Hidden in Start and shown only by SetCapitalFlag for a non-neutral camp.
	/// </summary>
	public SpriteRenderer	capital_flag;
	public GameObject		obj_click_pos;
	public GameObject		obj_city_parent;
	public GameObject		obj_big_alliance_parent;
	public GameObject		obj_player_location_parent;

	// Clone Game Object Template
	public GameObject OtherCityFlagTemplate;
	public GameObject AllianceCastleTemplate;
	public GameObject CityItemTemplate;

	// Texture Object Template (Map Territory)
	public MapColorHelper map_color_mgr;

	// Data and Display
	private Dictionary<GameObject, Coord> allianceMemberDic = new Dictionary<GameObject, Coord>();
	/// <summary>
	/// Like allianceMemberDic, these map each placed marker to its tile coordinate; the Sync
	/// methods treat their keys as a reuse pool and the Has*Clicked methods look hits up in them.
	/// </summary>
	private Dictionary<GameObject, Coord> allianceMainhallDic = new Dictionary<GameObject, Coord>();
	private Dictionary<GameObject, Coord> city_dic = new Dictionary<GameObject, Coord>();
	/// <summary>
	/// Built in Start by pairing FortressIds[i] with FortressFlags[i], so FortressFlags needs at
	/// least as many entries as FortressIds, and a repeated id makes Dictionary.Add throw.
	/// </summary>
	private Dictionary<string, SpriteRenderer> FortressFlagDict = new Dictionary<string, SpriteRenderer>();
	[SerializeField] public List<string> FortressIds = new List<string>();
	[SerializeField] public List<SpriteRenderer> FortressFlags = new List<SpriteRenderer>();
	/// <summary>
	/// Indexed by (int)CampType in OnFortressWarInfo and SetCapitalFlag, so it needs an entry for
	/// every camp value those receive.
	/// </summary>
	[SerializeField] public List<Sprite> FlagSprites = new List<Sprite>();
	/// <summary>
	/// Indexed directly by the main hall's rank.
	/// </summary>
	[SerializeField] public List<Sprite> AllianceCastleRankSprites = new List<Sprite>();
	/// <summary>
	/// Indexed as computed in GetCitySprite; CityIconSpritesOutline uses the same layout.
	/// </summary>
	[SerializeField] public List<Sprite> CityIconSprites = new List<Sprite>();
	[SerializeField] public List<Sprite> CityIconSpritesOutline = new List<Sprite>();
	/// <summary>
	/// Filled by GetMapSettings; the entries "city" and "ownership" switch the city layer and the
	/// city banners in SyncTopAllCityPos.
	/// </summary>
	public List<string> settings = new List<string>();
	/// <summary>
	/// Indexed by (int) of a city's camp for its outline tint.
	/// </summary>
	public List<Color> city_outline_color;
	/// <summary>
	/// Keys are each city's "banner" child, not the city root, so SetCityFlags toggles only the
	/// banners.
	/// </summary>
	public Dictionary<GameObject, proto_structs.CityWar> city_flag_dic = new Dictionary<GameObject, proto_structs.CityWar>();
	public proto_structs.RpFrontierFortressWarfareInfo fortress_info;
	[SerializeField] public List<TextMesh> RegionNameTexts = new List<TextMesh>();
	private Queue<GameObject> town_pool = new Queue<GameObject>();
	public proto_structs.CampType capital_camp_type = proto_structs.CampType.CAMP_TYPE_NEUTRAL;

	// Initialize the Content
	void Start()
	{
		// Initialize the Fortress Flags

		for (int index = FortressIds.Count, i = 0; i < index; i++) {			FortressFlagDict.Add(FortressIds[i], FortressFlags[i]);		}

		// I think itsfine to hide the flag temporary and show new flag if newflag info received
		Utils.SetActive(obj_click_pos, false);
		Utils.SetActive(capital_flag.gameObject, false);
		// Asks for the main capital building's info only while the capital war activity is not
		// open.
		if (!App.ProxyMgr.CapitalWarProxy.IsActivityOpen)
			App.ProxyMgr.CapitalWarProxy.RequestBuildingSimpleInfo(proto_structs.CapitalBuildingType.MAIN, 0);
	}

	// Setting
	public IEnumerator Init()
	{
		// The background is sized first, then the player, member and main hall markers are placed
		// from proxy data before the settings are read and the cities are created. Init ends with
		// yield break, so the coroutine finishes in a single step.
		ResetBackground();
		SyncMyCityFlagPos();
		SyncAllianceMembersPos();
		SyncTopAllianceMainHallsPos();
		// Clones made above were activated explicitly, so hiding the template afterwards leaves
		// them visible.
		OtherCityFlagTemplate.SetActive(false);
		GetMapSettings();

		//获取城市地图地域名称
		InitRegionName();

		// 初始化地图上所有城市。
		InitAllCityByGDS();

		transform.localPosition = Vector3.zero;
		yield break;
	}

	private void GetMapSettings()
	{
		if (App.ProxyMgr.ApplicationProxy.setting_list != null)
		{
			// The server list is assigned by reference, so later changes to that list are seen
			// here too.
			settings = App.ProxyMgr.ApplicationProxy.setting_list;
		}
		else
		{
			// Fallback to a locally saved string joined with '|', with "-" meaning nothing saved;
			// for example "city|ownership" adds two entries. Entries are appended to whatever
			// settings already holds.
			string text = PlayerPrefs.GetString(FullMapMenu.prefs_key);
			if (!string.Equals(text, "-"))
			{
				string[] array = text.Split('|');
				for (int i = 0; i < array.Length; i++)
				{
					settings.Add(array[i]);
				}
			}
		}
		// Broadcasts the resolved settings to listeners such as the map menu.
		App.EventMgr.Post(EventId.OnFullMapShowSettingUpdate, settings);
	}

	private Vector3 GetSize()
	{
		// X is negated, which mirrors the background horizontally. For example, HexTileWidth 2 and
		// ContentRate.x 10 give -2*800/2/10 = -80.
		return new Vector3(-Layout.HexTileWidth * 800.0f / 2.0f / ContentRate.x, 1.0f, Layout.HexTileHeight * 800.0f / 2.0f / ContentRate.y);
	}

	private Vector3 GetPosition()
	{
		// Places the background centre at half the width*800 extent, so it spans from the local
		// origin; HexTileWidth 2 gives x = 800.
		return new Vector3(Layout.HexTileWidth * 800.0f / 2.0f, 0.0f, Layout.HexTileHeight * 800.0f / 2.0f);
	}

	private void ResetBackground()
	{
		Background.transform.localScale = GetSize();
		Background.transform.localPosition = GetPosition();
	}

	// Player Sync, update the player's information
	// Update my castle position and other sub layers
	public void SyncMyCityFlagPos()
	{
		// Markers are left untouched while the map is in edit mode; the same guard appears in the
		// other Sync methods.
		if(MapView.Current && MapView.Current.EditMode) return;
		Coord mycitypos = App.ProxyMgr.CityProxy.city.Coord();
		MyCityFlag.transform.position = Layout.HexCenter(mycitypos);
		// The "leaderFlag" child must exist; it is shown only when the player is the alliance
		// leader.
		MyCityFlag.transform.Find("leaderFlag").gameObject.SetActive(App.ProxyMgr.PlayerProxy.player.allianceTitle==proto_structs.AllianceTitle.ALLIANCE_TITLE_LEADER);
	}

	// Fortress
	public void SyncFortressFlags()
	{
		// Every fortress flag is hidden first and reappears only when OnFortressWarInfo sets it
		// for a non-neutral owner.
		foreach (KeyValuePair<string, SpriteRenderer> kv in FortressFlagDict) kv.Value.gameObject.SetActive(false);
		if ((null != App.ProxyMgr) && (App.ProxyMgr.BorderFortressProxy != null))
		{
			List<uint> tid_list = new List<uint>();
			Coord[] strongholdpts = App.ProxyMgr.MapProxy.GetStrongholdPts();
			foreach (var vo in strongholdpts)
			 {
				// Converts each stronghold tile coordinate into the block id the war info request
				// takes.
				tid_list.Add(MapBlockData.TileCoord2BlockId(vo.x, vo.y));
			}
			App.ProxyMgr.BorderFortressProxy.ReqWarInfo(tid_list, false, null);
		}
	}

	// Alliance Player's positions
	public void SyncAllianceMembersPos()
	{
		if(MapView.Current && MapView.Current.EditMode) return;
		List<proto_structs.AllianceMemberShortcut> listdata = App.ProxyMgr.AllianceProxy.memberShortCutList;
		// Existing markers are snapshotted as a reuse queue before the dictionary is cleared.
		Queue<GameObject> old_stuff = new Queue<GameObject>(allianceMemberDic.Keys);
		allianceMemberDic.Clear();
		for (int i = 0; i < listdata.Count; i++)
		{
			proto_structs.AllianceMemberShortcut mmb = listdata[i];

			// The player's own entry is skipped because MyCityFlag already marks it.
			if (mmb.playerId == App.ProxyMgr.PlayerProxy.playerId) continue;

			GameObject flag = null;
			if (old_stuff.Count > 0)
			{
				flag = old_stuff.Dequeue();
			}
			else
			{
				flag = (GameObject)GameObject.Instantiate(OtherCityFlagTemplate);
				Utils.AddChildAndKeepLocal(obj_player_location_parent, flag);
				flag.SetActive(true);
			}
			Coord pos = new Coord((int)mmb.x, (int)mmb.y);
			flag.transform.position = Layout.HexCenter(pos);
			// Only the member at list index 0 gets the leader flag; if that entry is the player,
			// no member marker shows it.
			flag.transform.Find("leaderFlag").gameObject.SetActive(i==0);	// leader
			allianceMemberDic.Add(flag, pos);
		}
		// Leftovers are destroyed; for example, with 5 old markers and 3 other members, 3 are
		// reused and 2 destroyed.
		while (old_stuff.Count > 0)
		{
			GameObject toDel = old_stuff.Dequeue();
			GameObject.Destroy(toDel);
		}
	}

	public void SyncTopAllianceMainHallsPos()
	{
		if(MapView.Current && MapView.Current.EditMode) return;
		List<proto_structs.AllianceMainHall> listdata = App.ProxyMgr.AllianceProxy.mainHallShortCutList;
		Queue<GameObject> old_stuff = new Queue<GameObject>(allianceMainhallDic.Keys);
		allianceMainhallDic.Clear();
		for (int i = 0; i < listdata.Count; i++)
		{
			proto_structs.AllianceMainHall hall = listdata[i];
			GameObject wns = null;
			if (old_stuff.Count > 0)
			{
				wns = old_stuff.Dequeue();
			}
			else
			{
				wns = (GameObject)GameObject.Instantiate(AllianceCastleTemplate);
				Utils.AddChildAndKeepLocal(obj_big_alliance_parent, wns);
				wns.SetActive(true);
			}
			Coord pos = new Coord((int)hall.x, (int)hall.y);
			wns.transform.position = Layout.HexCenter(pos);
			// Rank is used as a raw index, so it must lie within AllianceCastleRankSprites.
			wns.transform.Find("RankFlag").gameObject.GetComponent<SpriteRenderer>().sprite = AllianceCastleRankSprites[hall.rank];
			wns.transform.Find("Banner").gameObject.GetComponent<MapAllianceBanner>().SetFlagStr(hall.allianceFlag);
			allianceMainhallDic.Add(wns, pos);
		}
		while (old_stuff.Count > 0)
		{
			GameObject toDel = old_stuff.Dequeue();
			GameObject.Destroy(toDel);
		}
	}

	/// <summary>
	/// 初始化地图上的所有城市。
	/// </summary>
	private void InitAllCityByGDS()
	{
		Dictionary<int, Color> dic_color = new Dictionary<int, Color>();

		// The callback is used for its side effects on each row it is given and always returns
		// false.
		city_war.Find((GDSKit.city_war.city_warFilter) delegate(city_war gds){
			
			Coord pos = new Coord(gds.x_coordinate, gds.y_coordinate);			// 位置

			GameObject gameObject = GameObject.Instantiate(CityItemTemplate) as GameObject;	// 克隆城市对象            
			Utils.AddChildAndKeepLocal(obj_city_parent, gameObject);						// 添加到节点上
			Utils.SetActive(gameObject, true);												// 显示对象
			
			// Transform
			gameObject.transform.position = Layout.HexCenter(pos);
			gameObject.transform.Find("sprCity").gameObject.GetComponent<SpriteRenderer>().sprite = GetCitySprite(gds);
			// The banner stays hidden until SyncTopAllCityPos supplies alliance data.
			gameObject.transform.FindChild("banner").gameObject.SetActive(false);
			gameObject.transform.Find("lblLevel").gameObject.GetComponent<TextMesh>().text = gds.city_level.ToString(); //TextMesh
			// Registering here lets city clicks resolve before any server city list arrives.
			city_dic.Add(gameObject, pos);

			return false;
		});

		SetMapOccupationColor();
	}

	/// <summary>
	/// 同步所有城市的显示
	/// </summary>
	public void SyncTopAllCityPos(proto_structs.RpCityWarLists data)
	{
		// Cities created by InitAllCityByGDS or a previous call become the reuse pool.
		Queue<GameObject> old_stuff = new Queue<GameObject>(city_dic.Keys);
		// Cleared along with city_dic because its banners belong to the objects being reused.
		city_flag_dic.Clear();
		city_dic.Clear();

		List<proto_structs.CityWar> listdata = data.cityList;
		for (int i = 0; i < listdata.Count; i++)
		{
			// 查询城市的GDS数据（用于获取城市的类型，等级等数据）
			city_war city_gds = city_war.GetInstance((int)listdata[i].cityId);

			GameObject gameObject = null;
			if (old_stuff.Count > 0)
			{
				gameObject = old_stuff.Dequeue();
			}
			else
			{
				gameObject = GameObject.Instantiate(CityItemTemplate) as GameObject;	// 克隆城市对象            
				Utils.AddChildAndKeepLocal(obj_city_parent, gameObject);						// 添加到节点上
			}
			Utils.SetActive(gameObject, true);					// 显示对象

			// The position comes from the table row found by cityId, not from the server entry.
			Coord pos = new Coord(city_gds.x_coordinate, city_gds.y_coordinate);			// 位置
			gameObject.transform.position = Layout.HexCenter(pos);							

			//底标
			GameObject banner = gameObject.transform.FindChild("banner").gameObject;
			
			gameObject.transform.Find("sprCity").gameObject.GetComponent<SpriteRenderer>().sprite = GetCitySprite(city_gds);
			gameObject.transform.Find("lblLevel").gameObject.GetComponent<TextMesh>().text = city_gds.city_level.ToString(); //TextMesh

			// 关联城市的信息
			city_flag_dic.Add(banner, listdata[i]);
			city_dic.Add(gameObject, pos);

			// 轮廓线变化
			SpriteRenderer outline = gameObject.transform.Find("sprCityOutline").gameObject.GetComponent<SpriteRenderer>();
			// A non-neutral camp shows an outline tinted from city_outline_color by camp index; a
			// neutral one hides it.
			if (listdata[i].camp != proto_structs.CampType.CAMP_TYPE_NEUTRAL)
			{
				Utils.SetActive(outline.gameObject, true);
				outline.sprite = GetCitySprite(city_gds, true);
				outline.color = city_outline_color[(int)listdata[i].camp];
			}
			else
			{
				Utils.SetActive(outline.gameObject, false);
			}

			// 如果正发生战争，城市图标需要闪烁
			TweenColor status = gameObject.transform.Find("sprCity").gameObject.GetComponent<TweenColor>();
			// State 0 makes the icon pulse between white and red every second; the TweenColor is
			// added on first need and kept on the object.
			if (listdata[i].state == 0)
			{
				if (status == null) status = gameObject.transform.Find("sprCity").gameObject.AddComponent<TweenColor>();
				status.to = Color.red;
				status.from = Color.white;
				status.style = UITweener.Style.PingPong;
				status.duration = 1.0f;
				status.Play();
			}
			else
			{
				// With from already white, a target of white turns any running pulse into a steady
				// white.
				if (status != null) status.to = Color.white;
			}
		}

		while (old_stuff.Count > 0)
		{
			GameObject toDel = old_stuff.Dequeue();
			GameObject.Destroy(toDel);
		}

		// The city layer is visible only when the "city" setting is present.
		if (!settings.Contains("city"))
		{
			Utils.SetActive(obj_city_parent, false);
		}
		else
		{
			Utils.SetActive(obj_city_parent, true);
		}

		SetCityFlags(settings.Contains("ownership"));

		SetMapOccupationColor();
	}

	/// <summary>
	/// 设置地图占领颜色
	/// </summary>
	public void SetMapOccupationColor()
	{
		map_color_mgr.SetTexture();
	}

	/// <summary>
	/// 获取一个指定城市的Sprite
	/// </summary>
	/// <param name="city_gds"></param>
	/// <param name="outline">是否是轮廓</param>
	/// <returns></returns>
	private Sprite GetCitySprite(city_war city_gds , bool outline = false)
	{
		// Forms other than 1 use indexes 0 onward and form 1 starts at 3, plus type minus 1. For
		// example, form 1 with type 2 gives 3 + 1 = 4, and form 0 with type 1 gives 0.
		int offset_index = 0;
		if (city_gds.city_form == 1) offset_index = 3;
		offset_index += (city_gds.city_type - 1);

		if (outline)
		{
			return CityIconSpritesOutline[offset_index];
		}
		else
		{
			return CityIconSprites[offset_index];
		}
	}

	/// <summary>
	/// 设置城市旗帜
	/// </summary>
	/// <param name="show_state">是否需要更新旗帜的状态（控制旗帜显示和隐藏）</param>
	public void SetCityFlags(bool show_state)
	{
		if (show_state)
		{
			//更新旗帜显示
			foreach (KeyValuePair<GameObject, proto_structs.CityWar> pair in this.city_flag_dic)
			{
				// Banners show only for cities held by an alliance, using that alliance's icon
				// string.
				if (string.IsNullOrEmpty(pair.Value.allianceId))
				{
					Utils.SetActive(pair.Key, false);
				}
				else
				{
					Utils.SetActive(pair.Key, true);
					pair.Key.GetComponent<MapAllianceBanner>().SetFlagStr(pair.Value.allianceIcon);
				}
			}
		}
		else
		{
			//更新旗帜隐藏
			foreach (KeyValuePair<GameObject, proto_structs.CityWar> pair in this.city_flag_dic)
			{
				Utils.SetActive(pair.Key, false);
			}
		}
	}

	public void SetClickTarget(Coord c)
	{
		// Moves the click marker to the tile centre and sends the coordinate to the full map menu.
		Utils.SetActive(obj_click_pos, true);
		obj_click_pos.transform.position = Layout.HexCenter(c);

		App.GUIMgr.MainChrome.fullMapMenu.UpdateCoordInfo(c);
	}

	// Debugging of the map
	private void OnDrawGizmos()
	{
		if (Layout != null)
		{
			Gizmos.matrix = transform.localToWorldMatrix;

			Vector3 position = GetPosition();
			// Undoes the ContentRate division in GetSize and doubles the half extent. For example,
			// width 2 and rate 10 give |-80*10*2| = 1600, matching the background span centred at
			// 800.
			Vector3 size = Vector3.Scale(GetSize(), new Vector3(ContentRate.x, 0, ContentRate.y)) * 2.0f;
			Gizmos.DrawWireCube(position, size);
		}
	}

	private bool HasMyCityClicked(GameObject[] hitGos, ref Coord clickPos)
	{
		for(int i=0; i<hitGos.Length; i++)
		{
			GameObject hit = hitGos[i];
			// Matches the flag or a direct child and reports the player's city coordinate from the
			// proxy, not the flag's position.
			if (hit == MyCityFlag || hit.transform.parent == MyCityFlag.transform)
			{
				clickPos = App.ProxyMgr.CityProxy.city.Coord();
				return true;
			}
		}
		return false;
	}
	
	private bool HasKingClicked(GameObject[] hitGos, ref Coord clickPos)
	{
		for(int i=0; i<hitGos.Length; i++)
		{
			GameObject hit = hitGos[i];
			if (hit == KingFlag)
			{
				// 且只能点击国王的一个位置
				clickPos.x = 400;
				clickPos.y = 400;
				return true;
			}
		}
		return false;
	}
	
	private bool HasFortressClicked(GameObject[] hitGos, ref Coord clickPos)
	{
		for(int i=0; i<hitGos.Length; i++)
		{
			GameObject hit = hitGos[i];
			if (hit == Fortress_w_n)
			{
				// Each fortress object maps to the stronghold between two camps, which MapProxy
				// resolves to a tile.
				clickPos = App.ProxyMgr.MapProxy.GetStrongholdTile( proto_structs.CampType.CAMP_TYPE_N, proto_structs.CampType.CAMP_TYPE_W);
				return true;
			}
			else if (hit == Fortress_n_e)
			{
				clickPos =  App.ProxyMgr.MapProxy.GetStrongholdTile(proto_structs.CampType.CAMP_TYPE_E, proto_structs.CampType.CAMP_TYPE_N);
				return true;
			}
			else if (hit == Fortress_e_s)
			{
				clickPos =App.ProxyMgr.MapProxy.GetStrongholdTile(proto_structs.CampType.CAMP_TYPE_S, proto_structs.CampType.CAMP_TYPE_E);
				return true;
			}
			else if (hit == Fortress_s_w)
			{
				clickPos = App.ProxyMgr.MapProxy.GetStrongholdTile(proto_structs.CampType.CAMP_TYPE_W, proto_structs.CampType.CAMP_TYPE_S);
				return true;
			}
		}
		return false;
	}

	private bool HasAllianceMemberClicked(GameObject[] hitGos, ref Coord clickPos)
	{
		for(int i=0; i<hitGos.Length; i++)
		{
			GameObject hit = hitGos[i];
			// Only the hit object and its direct parent are checked, so deeper children of a
			// marker don't match; the main hall and city checks work the same way.
			if (allianceMemberDic.ContainsKey(hit))
			{
				clickPos = allianceMemberDic[hit];
				return true;
			}
			Transform parent = hit.transform.parent;
			if (parent != null && allianceMemberDic.ContainsKey(parent.gameObject))
			{
				clickPos = allianceMemberDic[parent.gameObject];
				return true;
			}
		}
		return false;
	}

	private bool HasCityClicked(GameObject[] hitGos, ref Coord clickPos)
	{
		for (int i = 0; i < hitGos.Length; i++)
		{
			GameObject hit = hitGos[i];
			if (city_dic.ContainsKey(hit))
			{
				clickPos = city_dic[hit];
				return true;
			}

			Transform parent = hit.transform.parent;
			if (parent != null && city_dic.ContainsKey(parent.gameObject))
			{
				clickPos = city_dic[parent.gameObject];
				return true;
			}
		}
		return false;
	}

	private bool HasAllianceMainHallClicked(GameObject[] hitGos, ref Coord clickPos)
	{
		for(int i=0; i<hitGos.Length; i++)
		{
			GameObject hit = hitGos[i];
			if (allianceMainhallDic.ContainsKey(hit))
			{
				clickPos = allianceMainhallDic[hit];
				return true;
			}
			
			Transform parent = hit.transform.parent;
			if (parent != null && allianceMainhallDic.ContainsKey(parent.gameObject))
			{
				clickPos = allianceMainhallDic[parent.gameObject];
				return true;
			}
		}
		return false;
	}

	public void GetClickedPos(GameObject[] hitGos, ref Coord clickPos)
	{
		// The first matching kind wins, in the order own city, king, fortress, main hall, member,
		// city. If nothing matches, clickPos keeps its incoming value.
		if (HasMyCityClicked(hitGos, ref clickPos))
		{
			return;
		}
		if (HasKingClicked(hitGos, ref clickPos))
		{
			return;
		}
		if (HasFortressClicked(hitGos, ref clickPos))
		{
			return;
		}
		if (HasAllianceMainHallClicked(hitGos, ref clickPos))
		{
			return;
		}
		if (HasAllianceMemberClicked(hitGos, ref clickPos))
		{
			return;
		}
		if (HasCityClicked(hitGos, ref clickPos))
		{
			return;
		}
	}

	public void OnFortressWarInfo(proto_structs.RpFrontierFortressWarfareInfo proto)
	{
		// A null argument redraws from the cached info instead of replacing it.
		if (proto != null) fortress_info = proto;
		foreach (proto_structs.FrontierFortress ff in fortress_info.frontierFortress)
		{
			// Neutral fortresses are skipped here, so their flags stay as SyncFortressFlags left
			// them, hidden.
			if (ff.takenBy != proto_structs.CampType.CAMP_TYPE_NEUTRAL) // not neutral
			{

				MapTileVO tile = App.ProxyMgr.MapProxy.GetTile(ff.ffPos.x, ff.ffPos.y);
				border_fortress_rule fortress_gds = tile.GetStrongholdGDS();
				// The flag is found by the tile_id of the stronghold table row for the fortress
				// tile.
				if (FortressFlagDict.ContainsKey(fortress_gds.tile_id))
				{
					SpriteRenderer flag = FortressFlagDict[fortress_gds.tile_id];
					flag.gameObject.SetActive(true);
					flag.sprite = FlagSprites[(int)ff.takenBy];
				}
				else
				{
					continue;
				}
			}
		}
	}

	public void SetCapitalFlag(proto_structs.CampType camp)
	{
		// The camp is stored even when neutral, while the flag is hidden.
		this.capital_camp_type = camp;
		if (camp == proto_structs.CampType.CAMP_TYPE_NEUTRAL)
		{
			Utils.SetActive(this.capital_flag.gameObject, false);
		}
		else
		{
			Utils.SetActive(this.capital_flag.gameObject, true);
			this.capital_flag.sprite = FlagSprites[(int)camp];
		}
	}

	private void InitRegionName()
	{
		for (int i = 0; i < RegionNameTexts.Count; i++)
		{
			// Keys are numbered from 1, so RegionNameTexts[0] gets "city_war.area_name.1".
			RegionNameTexts[i].text = DI18n.T("city_war.area_name." + (i+1).ToString());
		}
	}
}
