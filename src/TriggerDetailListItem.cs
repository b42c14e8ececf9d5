/*
 * One row of the list, showing either a treasure or a city war. Each SetData sets the type and
 * fills the icon, name, coordinates and static labels. Update then calls SetDiappearTime once per
 * second. For a mining treasure it shows a dig countdown and progress bar. For other treasures it
 * shows time until disappearance, and for a city war in state 0 it shows time to endAt. The go
 * button passes the stored coordinate to gotoHandler.
 */
using UnityEngine;
using proto_structs;
using GDSKit;

public class TriggerDetailListItem : MonoBehaviour
{
    const string iconPrefix = "icon_treasurelist";
    public LoadTexture icon;
    public UILabel lbTreasureName;
    public UILabel lbCoord;
    public UILabel lbDisapprearPrefix;
    public UILabel lbdisApprearTime;
    public UIButton btnGo;
    public UILabel lbBtnGo;

    public GameObject progressGo;
    public GameObject disAppearGroup;
    public UIProgressBar progressBar;
    public UILabel lbProgress;

    /// <summary>
    /// These start at -1, meaning no data. SetDiappearTime treats a non-positive creatAt or
    /// duration as nothing to show.
    /// </summary>
    Coord coord = new Coord(-1, -1);
    long creatAt = -1;
    long duration = -1;
    long takenAt = -1;
	long endAt = -1;
    TreasureInfo mtreasureInfo;
    treasure treasureConf;
	CityWar cityWar;

    public System.Action<Coord> gotoHandler;
    private float deltaTm = 0;
    private float invertTm = 1f;
	TriggerTipsMenuControl.UnfoldViewType type;
    /// <summary>
    /// A treasure row uses info.tid for both the icon sprite suffix and the treasure config. The
    /// disappear duration comes from that config.
    /// </summary>
    public void SetData(TreasureInfo info)
    {
		type = TriggerTipsMenuControl.UnfoldViewType.Treasure;
        mtreasureInfo = info;
        icon.spriteName = iconPrefix + info.tid;
        treasureConf = treasure.GetInstance(info.tid);
        InitStaticLabels();
        lbTreasureName.text = DI18n.T("treasure." + info.tid + ".name");
        coord = new Coord((int)info.x, (int)info.y);
        lbCoord.text = "(" + coord.x + "," + coord.y + ")";
        creatAt = info.createdAt;
        takenAt = info.takenAt;
        duration = treasureConf.disappear_time;
        SetDiappearTime();
        UIEventListener.Get(btnGo.gameObject).onClick = OnClickGO;
    }

	/// <summary>
	/// A city war row takes its coordinates from the city_war config, not from the war record. The
	/// progress bar is hidden.
	/// </summary>
	public void SetData(CityWar info)
	{
		type = TriggerTipsMenuControl.UnfoldViewType.CityWar;
		cityWar = info;
		var cityWarConf = city_war.GetInstance((int)info.cityId);
		icon.spriteName = AllianceCityWarView.GetCityTextureName(cityWarConf);
		InitStaticLabels();
		lbTreasureName.text = CityWarProxy.SpliceTownKey(cityWarConf.city_war_id);
		coord = new Coord(cityWarConf.x_coordinate, cityWarConf.y_coordinate);
		lbCoord.text = "(" + coord.x + "," + coord.y + ")";
		endAt = info.endAt;
		Utils.SetActive(progressGo, false);
		SetDiappearTime();
		UIEventListener.Get(btnGo.gameObject).onClick = OnClickGO;
	}

    void Update()
    {
        if (!gameObject.activeInHierarchy)
        { 
            return;
        }
        // The remainder is carried over instead of being reset. For example, an accumulated 1.02 s
        // refreshes once and keeps 0.02 s, so the refreshes do not drift.
        deltaTm += Time.deltaTime;
        if (deltaTm >= invertTm)
        {
            SetDiappearTime();
            deltaTm = deltaTm - invertTm;
        }
    }

    void SetDiappearTime()
    {
		if(type == TriggerTipsMenuControl.UnfoldViewType.Treasure)
		{
	        if (creatAt <= 0 || duration <= 0 || mtreasureInfo == null)
	        {
	            lbdisApprearTime.text = string.Empty;
	            return;
	        }
	        // While mining, progress counts down from full. Example: digging_time 600 and 150 s
	        // since takenAt leaves 450 s and a bar at 0.75. Elapsed time is clamped at 0 against
	        // clock skew, and the bar is clamped at 0.
	        if (mtreasureInfo.status == TreasureStatus.TREASURE_MINING)
	        {
				Utils.SetActive(progressGo,true);
				Utils.SetActive(disAppearGroup,false);
	            var curTm = takenAt + treasureConf.digging_time;
	            var serverTime = (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime;
	            long passedTime = serverTime - takenAt;
	            passedTime = passedTime < 0 ? 0 : passedTime;
	            long leftTime = treasureConf.digging_time - passedTime;
	            lbProgress.text = TimeFormatter.FormatH2M2S2Trim((int)leftTime);
	            float progressPercentage = 1f - (float)passedTime / (float)treasureConf.digging_time;
	            progressPercentage = progressPercentage > 0 ? progressPercentage : 0f;
	            progressBar.value = progressPercentage;
	        }
	        else
	        {
				Utils.SetActive(progressGo,false);
				Utils.SetActive(disAppearGroup,true);
	            // The disappear time is createdAt plus the config duration. For example, 1000 +
	            // 3600 against server time 2000 shows 2600 s. Past the deadline, it shows 0.
	            var disappearTm = creatAt + duration;
	            var serverTime = (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime;
	            var delta = disappearTm - serverTime;
	            delta = (delta > 0 ? delta : 0);
	            lbdisApprearTime.text = TimeFormatter.FormatH2M2S2Trim((int)delta);
	        }
		}
		else
		{
			// Only state 0 shows a countdown to endAt, clamped at 0. Any other state hides the
			// group and sets the label to zero.
			if(cityWar.state == 0)
			{
				Utils.SetActive(disAppearGroup,true);
				long serverTime = (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime;
				int deltatime = (int)(endAt - serverTime);
				if(deltatime < 0)
				{
					deltatime = 0;
				}
				lbdisApprearTime.text = TimeFormatter.FormatH2M2S2Trim(deltatime);
			}
			else
			{
				Utils.SetActive(disAppearGroup,false);
				lbdisApprearTime.text = TimeFormatter.FormatH2M2S2Trim(0);
			}
		}
    }
	void InitStaticLabels()
	{
		if(type == TriggerTipsMenuControl.UnfoldViewType.Treasure)
		{
			lbDisapprearPrefix.text = DI18n.T("dialog.treasure.disappear_time");
		}
		else if(type == TriggerTipsMenuControl.UnfoldViewType.CityWar)
		{
			lbDisapprearPrefix.text = DI18n.T("dialog.city_war.unit_fight_time");
		}

		lbBtnGo.text = DI18n.T("button.go_to");
		// The prefix text changes with type, so its anchor is marked dirty to lay out again with
		// the new width.
		lbDisapprearPrefix.gameObject.GetComponent<GUIAnchor>().SetDirty();
	}

    void OnClickGO(GameObject btn)
    {
        // The handler is called only when both coordinates are within 0 to 799. The default (-1,
        // -1) of an unfilled row fails this check.
        if(gotoHandler!=null && coord.x >= 0 && coord.x < 800 && coord.y >= 0 && coord.y < 800)
        {
            gotoHandler.Invoke(coord);
        }
    }

}
