/*
 * Shows one research entry: its level, effect text, requirement rows, time and cost, and which
 * action buttons appear. SetData and Refresh first store the name, next-level data, levels and job
 * state. GetListData then builds the requirement rows and the canResearch and canInstanceResearch
 * flags, and the grid is filled from listData. GetJobVo next finds a running research job with the
 * same name. InitLabelText and SetBtn read all of these fields, so they must run last. Grid rows
 * are recycled through objPool, and itemList tracks the row components currently in use.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class ResearchInfoDialog : GUIDialog
{
    /// <summary>
    /// These colors are turned into NGUI [rrggbb] tags by GetColoredStr; tipColor marks effect
    /// percentages, and titleLvColor marks the level text only when it is full.
    /// </summary>
    public UnityEngine.Color titleLvColor = UnityEngine.Color.yellow;
    public UnityEngine.Color tipColor = UnityEngine.Color.blue;
    public UnityEngine.Color btnColor = UnityEngine.Color.green;
    public UnityEngine.Color bottomTextColor = UnityEngine.Color.white;
    public UnityEngine.Color tipNormalColor = UnityEngine.Color.yellow;
    public UnityEngine.Color titleNormalColor = UnityEngine.Color.white;
    public UnityEngine.Color needLbColor = UnityEngine.Color.yellow;
    /// <summary>
    /// Prefab cloned for a requirement row when the pool is empty; it must carry a
    /// ResearchStateItem component.
    /// </summary>
    public GameObject infoItemTemp;

    public UIButton buttonResearch;
    public UIButton buttonFree;
    public UIButton buttonSpeedUp;
    public UIButton buttonInstant;
    public UILabel titleLb;

    public UILabel tipLb;
    public UILabel needLb;
    public GridView myList;
    public UISprite costItemIcon ;
    public UILabel costNumLb ;
    public UILabel costTimeLb;
    public GameObject costGroup;
    public GameObject needTimeGroup; //需要消耗研究研究时间的父级gameobject
    public UILabel centerTip;
    public GameObject listContent;

    /// <summary>
    /// Inactive row objects handed back by the grid, reused before any new clone is made.
    /// </summary>
    System.Collections.Generic.Queue<GameObject> objPool = new System.Collections.Generic.Queue<GameObject>();
    /// <summary>
    /// Row components currently shown; the grid handlers remove a row when it is returned and
    /// re-add it when it gets data.
    /// </summary>
    List<ResearchStateItem> itemList = new List<ResearchStateItem>();
    /// <summary>
    /// Requirement rows for the grid, rebuilt by GetListData on every SetData or Refresh.
    /// </summary>
    List<ResearchStateItem.item_state> listData = new List<ResearchStateItem.item_state>();
    /// <summary>
    /// Data of the next level; null is read as fully researched when level also equals maxLevel.
    /// </summary>
    GDSKit.research research_data;
    string researchName = string.Empty;
    /// <summary>
    /// canResearch needs every building, research and resource requirement met; canInstanceResearch
    /// needs only the building and research ones.
    /// </summary>
    bool canResearch = false;
    bool canInstanceResearch = false;
    ResearchJobState state = ResearchJobState.None;
    /// <summary>
    /// The level to be researched next: current level + 1, capped at maxLevel.
    /// </summary>
    int level;
    int maxLevel;

    /// <summary>
    /// Running research job whose name matches researchName, or null; set by GetJobVo.
    /// </summary>
    JobVO researchJob;

    /// <summary>
    /// SetBtn chooses the button layout from this value, which the caller supplies.
    /// </summary>
    public enum ResearchJobState
    {
        None = 0,
        MyselfUpgrading = 1,
        OtherUpgrading = 2,
    }

    /// <summary>
    /// Hooks the grid to the pool and listData. The get-item handler takes a pooled object or
    /// clones the prefab. The count handler reports listData.Count. The return handler deactivates
    /// a row and queues it for reuse. The update handler maps row and column to a listData index.
    /// </summary>
    public void InitList()
    {
        myList.getItemHandler = (int row, int col) =>
        {
            GameObject t ;
            if (objPool.Count > 0)
            {
                t = objPool.Dequeue();
            }
            else
            {
                // New clones are registered in itemList here, while pooled rows are registered
                // again in the update handler.
                t = GameObject.Instantiate(infoItemTemp) as GameObject;
                ResearchStateItem item = t.GetComponent<ResearchStateItem>();
                itemList.Add(item);
            }
            t.SetActive(true);
            return t;
        };
        myList.getItemCountHandler = () =>
        {
            return listData.Count;
        };
        myList.returnItemHandler = (GameObject item,int row,int col) =>
        {
            ResearchStateItem ss = item.GetComponent<ResearchStateItem>();
            if (itemList.Contains(ss))
            {
                itemList.Remove(ss);
            }
            item.SetActive(false);
            objPool.Enqueue(item);
        };
        myList.updateItemDataHandler = (GameObject item, int row, int col) =>
        {
            // The grid asks only for listData.Count items, which keeps this index in range.
            int index = myList.RowColToIndex(row,col);
            ResearchStateItem ss = item.GetComponent<ResearchStateItem>();
            if (!itemList.Contains(ss))
            {
                itemList.Add(ss);
            }
            ss.SetData(listData[index]);
        };
        // SetData reaches this on every call, so the handlers are reassigned each time and the
        // grid reloads from the listData that GetListData built.
        myList.ResetPosition();
        myList.ReloadData();
    }


    public void InitLabelText()
    {
        UILocalizer.LocalizeByName(transform);
        string realName = DI18n.T("research." + researchName + ".name");
        // Shows the current level, which is level - 1 clamped at 0. Example: curLevel 2 with max
        // 10 gives level 3 and shows 2/10. At full level research_data is null, so it shows 10/10.
        // With curLevel 9, level is 10 but research_data is not null, so it still shows 9/10.
        int realLevel = level - 1 < 0 ? 0 : level - 1;
        if (level == maxLevel && research_data == null) realLevel = maxLevel;
        string levelText = string.Empty;

        if (realLevel == maxLevel)
        {
            levelText = realName + " " + GetColoredStr(titleLvColor,realLevel.ToString() + "/" + maxLevel.ToString());
        }
        else
        {
            string lvlText = "[c4b596]" + realLevel.ToString() + "[-]";
            string maxlvltext = "[f0c067]" + "/" + maxLevel.ToString() + "[-]";
            levelText = realName + " " + (lvlText + maxlvltext);
        }
        levelText = GetColoredStr(titleNormalColor,levelText);
        titleLb.text = levelText;

        needLb.color = needLbColor;
        needLb.text = DI18n.T("common.require");

        costTimeLb.color = bottomTextColor;
        // The time label is empty at full level and shows the time left while a job runs.
        // Otherwise it shows need_time divided by 1 + the research_speed buff. Example: 3600 with
        // a buff of 0.2 gives 3000 seconds.
        if (research_data == null)
        {
            costTimeLb.text = string.Empty;
        }
        else if (researchJob != null)
        {
            costTimeLb.text = TimeFormatter.FormatH2M2S2Trim(researchJob.TimeRemain);
        }
        else
        {
            double speed_percent = App.ProxyMgr.BuffDataProxy.GetBuff("research_speed");
            costTimeLb.text = TimeFormatter.FormatH2M2S2Trim((int)((research_data.need_time) / (1.0 + speed_percent)));
        }

        // A cost of zero or less leaves the cost label blank.
        int rubyNum = CountNeedSpeedUpGold();
        costNumLb.color = bottomTextColor;
        if (rubyNum <= 0)
        {
            costNumLb.text = string.Empty;
        }
        else
        {
            costNumLb.text = rubyNum.ToString();
        }

        // At full level the description moves to the centered label, and the upper tip label is
        // hidden.
        if (!canResearch && level == maxLevel && research_data == null)
        {
            tipLb.gameObject.SetActive(false);
            centerTip.gameObject.SetActive(true);
            centerTip.text = GetDescStr(researchName,level,maxLevel);//描述
        }
        else
        {
            tipLb.gameObject.SetActive(true);
            centerTip.gameObject.SetActive(false);
            tipLb.text = GetDescStr(researchName,level,maxLevel);//描述
        }
    }

    /// <summary>
    /// Visibility comes from the flags and the job found earlier. The cost group appears only in
    /// debug builds when prerequisites are met, and the instant button appears only in debug
    /// builds. A free speed-up on the running job swaps the speed-up button for the free one.
    /// </summary>
    void SetBtn()
    {
        bool isFreeSpeedUp = researchJob != null && researchJob.FreeSpeedup;
        bool isMaxLevel = level == maxLevel && research_data == null;//满级

        costGroup.SetActive(AppEnv.IsDebug && canInstanceResearch);
        needTimeGroup.SetActive(canInstanceResearch);

        listContent.SetActive(!isMaxLevel);

        switch (state)
        {
            // The research button appears only when the prerequisites are met, and it is enabled
            // only if the resources are met too.
            case ResearchJobState.None:
                Utils.SetActive(buttonInstant.gameObject,AppEnv.IsDebug);
                buttonInstant.isEnabled = true;
                Utils.SetActive(buttonResearch.gameObject,canInstanceResearch);
                buttonResearch.isEnabled = canResearch;

                Utils.SetActive(buttonSpeedUp.gameObject,false);
                buttonSpeedUp.isEnabled = true;
                Utils.SetActive(buttonFree.gameObject,false);
                buttonFree.isEnabled = true;
                break;
            // While this research runs, the research button is hidden and instant is disabled;
            // speed-up and free are shown one at a time.
            case ResearchJobState.MyselfUpgrading:
                Utils.SetActive(buttonInstant.gameObject,AppEnv.IsDebug);
                buttonInstant.isEnabled = false;
                Utils.SetActive(buttonResearch.gameObject,false);
                buttonResearch.isEnabled = true;

                Utils.SetActive(buttonSpeedUp.gameObject,!isFreeSpeedUp);
                buttonSpeedUp.isEnabled = true;
                Utils.SetActive(buttonFree.gameObject,isFreeSpeedUp);
                buttonFree.isEnabled = true;
                break;
            // The research button is shown whatever the prerequisites, but it is enabled only when
            // canResearch is true.
            case ResearchJobState.OtherUpgrading:
                Utils.SetActive(buttonInstant.gameObject,AppEnv.IsDebug);
                buttonInstant.isEnabled = true;
                Utils.SetActive(buttonResearch.gameObject,true);
                buttonResearch.isEnabled = canResearch;

                Utils.SetActive(buttonSpeedUp.gameObject,false);
                buttonSpeedUp.isEnabled = true;
                Utils.SetActive(buttonFree.gameObject,false);
                buttonFree.isEnabled = true;
                break;
        }
    }

    /// <summary>
    /// Builds rows in this order: buildings, researches, wood, silver, food. The local canResearch
    /// hides the field and is written back at the end.
    /// </summary>
    void GetListData()
    {
        listData.Clear();
        bool canResearch = true;
        // With no next level both flags are false and listData stays empty, so the grid shows no
        // rows.
        if(research_data == null)
        {
            this.canResearch = false;
            this.canInstanceResearch = false;
            return;
        }
        List<ResearchStateItem.item_state> listdatatemp = new List<ResearchStateItem.item_state>();
        // Starts true and is cleared only by an unmet building or research requirement; a resource
        // shortfall clears just canResearch.
        canInstanceResearch = true;   //可以研究,就代表可以瞬发。
        if (research_data.need_building != null && research_data.need_building.Length > 0)
        {
            for (int i = 0; i < research_data.need_building.Length; i++)
            {
                GDSKit.research.composed_need_building need_building = research_data.need_building[i];
                ResearchStateItem.item_state item = new ResearchStateItem.item_state();
                item.name = need_building.name;
                item.lv = need_building.lv;
                item.arg = "building";

                var buildingVo =  App.ProxyMgr.CityProxy.GetBuilding(need_building.name);
                // A building that does not exist counts as unmet.
                if (buildingVo != null && (long)buildingVo.level >= need_building.lv)
                {
                    item.state = true;
                }
                else
                {
                    item.state = false;
                    canResearch = false;
                    canInstanceResearch = false;
                }
                listdatatemp.Add(item);
            }
        }
        if (research_data.need_research != null && research_data.need_research.Length > 0)
        {
            for (int i = 0; i < research_data.need_research.Length; i++)
            {
                GDSKit.research.composed_need_research need_research = research_data.need_research[i];
                ResearchStateItem.item_state item = new ResearchStateItem.item_state();
                item.name = need_research.name;
                item.lv = need_research.lv;
                item.arg = "research";

                if (App.ProxyMgr.ResearchProxy.GetResearchLevel(need_research.name) >= need_research.lv)
                {
                    item.state = true;
                }
                else
                {
                    item.state = false;
                    canResearch = false;
                    canInstanceResearch = false;
                }
                listdatatemp.Add(item);
            }
        }
        // Resource rows use the resource name as name and the amount needed as lv, and leave arg
        // empty. Example: need 500 wood with 300 stored gives a false row and clears canResearch.
        if (research_data.need_wood > 0)
        {
            ResearchStateItem.item_state item = new ResearchStateItem.item_state();
            UInt64 curResValue = App.ProxyMgr.CityProxy.GetResource(CityProxy.ResType.WOOD);
            if(curResValue < (UInt64)research_data.need_wood)
            {
                item.state = false;
                canResearch = false;
            }
            else
            {
                item.state = true;
            }
            item.name = "wood";
            item.lv = research_data.need_wood;
            listdatatemp.Add(item);
        }
        if (research_data.need_silver > 0)
        {
            ResearchStateItem.item_state item = new ResearchStateItem.item_state();
            UInt64 curResValue = App.ProxyMgr.CityProxy.GetResource(CityProxy.ResType.SILVER);
            if (curResValue < (UInt64)research_data.need_silver)
            {
                item.state = false;
                canResearch = false;
            }
            else
            {
                item.state = true;
            }
            item.name = "silver";
            item.lv = research_data.need_silver;
            listdatatemp.Add(item);
        }
        if (research_data.need_food > 0)
        {
            ResearchStateItem.item_state item = new ResearchStateItem.item_state();
            UInt64 curResValue = App.ProxyMgr.CityProxy.GetResource(CityProxy.ResType.FOOD);
            if (curResValue < (UInt64)research_data.need_food)
            {
                item.state = false;
                canResearch = false;
            }
            else
            {
                item.state = true;
            }
            item.name = "food";
            item.lv = research_data.need_food;
            listdatatemp.Add(item);
        }
        // When prerequisites are unmet the silver row is left out of the grid, though a silver
        // shortfall has already cleared canResearch.
        for (int i = 0; i < listdatatemp.Count; i++)
        {
            ResearchStateItem.item_state t = listdatatemp[i];
            if (!canInstanceResearch && t.name == "silver")
            {
                continue;
            }
            listData.Add(t);
        }
        if (research_data == null)
        {
            canResearch = false;
        }
        this.canResearch = canResearch;
    }

//外部接口
    public void SetData(ResearchGraphVO vo,ResearchJobState st = ResearchJobState.None)
    {
        // Sets level to curLevel + 1 capped at maxLevel; curLevel 4 or 5 with max 5 both give 5.
        // GetListData must run before InitList so the grid count matches, and before InitLabelText
        // and SetBtn so they see the new flags.
        this.researchName = vo.name;
        this.research_data = vo.nextLevelGDS;
        this.maxLevel = vo.maxLevel;
        this.level = (vo.curLevel + 1 > vo.maxLevel) ? maxLevel : (vo.curLevel + 1);
        this.state = st;
        GetListData();
        InitList();
        GetJobVo();
        InitLabelText();
        SetBtn();
    }

    /// <summary>
    /// Reads the level from ResearchProxy rather than from a vo, and reloads the grid without
    /// reassigning its handlers, so SetData must have run first. Leaving rsdata null makes the
    /// dialog show full level when level reaches maxLevel.
    /// </summary>
    public void Refresh(GDSKit.research rsdata = null, ResearchJobState st = ResearchJobState.None)
    {
        state = st;
        research_data = rsdata;
        level = App.ProxyMgr.ResearchProxy.GetResearchLevel(researchName) + 1;
        if (level > maxLevel)
        {
            level = maxLevel;
        }
        GetListData();
        myList.ReloadData();
        myList.ResetPosition();
        GetJobVo();
        InitLabelText();
        SetBtn();
    }
//内部方法
    string ConverColorToStr(Color c)
    {
        // NGUI packs RGBA into one int with alpha in the lowest byte; shifting by 8 and masking to
        // 24 bits keeps RGB for the [rrggbb] tag.
        int  color =  0xffffff & (NGUIMath.ColorToInt(c) >> 8);
        string  after_colorHex = NGUIMath.DecimalToHex24(color);
        return after_colorHex;
    }
    string GetColoredStr(Color c,string text)
    {
        // Empty text gives an empty string rather than bare color tags.
        if(string.IsNullOrEmpty(text)) return string.Empty;
        string colorStr =  ConverColorToStr(c);
        string coloredText = "[" + colorStr + "]" + text + "[-]";
        return coloredText;
    }
    public int CountNeedSpeedUpGold()
    {
        // Returns 0 at full level; otherwise the city proxy prices the research from its time, the
        // speed buff and its three resource amounts.
        if (research_data == null) return 0;
        int rubyNum = App.ProxyMgr.CityProxy.GetInstantBuildRubyByProductRate(research_data.need_time, App.ProxyMgr.BuffDataProxy.GetBuff("research_speed"), research_data.need_food, research_data.need_wood, research_data.need_silver);
        return rubyNum;
    }

    void GetJobVo()
    {
        // Cleared first so a job from an earlier refresh does not linger; the loop keeps the first
        // research job whose name matches.
        researchJob = null;
        foreach (var item in App.ProxyMgr.JobProxy.Jobs)
        {
            if(item.Value.Type == JobVO.JobType.Research)
            {
                string jobResearchName = item.Value.GetResearchName();
                if(jobResearchName.Equals(researchName))
                {
                    researchJob = item.Value;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Reads the buff values of levels level - 1 and level, rounds each to 3 decimals and
    /// multiplies by 100 to get a percentage. Example: 0.1234 gives 0.123 and then 12.3.
    /// </summary>
    string GetDescStr(string researchName,int level,int maxLevel)
    {
        string idiKey =  "research." + researchName + ".desc";
        string next_lv_idiKey = "research.next_level";
        GDSKit.research pre_gds = null;
        // Level 1 has no previous level, so the previous value stays 0.
        if (level > 1)
        {
            pre_gds = GDSKit.research.GetInstance(researchName, level - 1);
        }
        GDSKit.research now_gds = GDSKit.research.GetInstance(researchName, level);
        float pre_num = 0;
        float now_num = 0;
        // Depends on canResearch from GetListData, so GetListData has to run first.
        bool isMaxLevel = !canResearch && research_data == null;
        int buffType = now_gds.buff_type;
        // Buff type 1 reads march_team_buff by string id, types 2 and 3 read buff_table, and any
        // other type leaves both values at 0.
        switch (buffType)
        {
            case 1://只有行军队列的不取行军队列王城buff的数值
                if (pre_gds == null)
                {
                    pre_num = 0;
                }
                else
                {
                    GDSKit.march_team_buff data = GDSKit.march_team_buff.GetInstance(pre_gds.buff_id.ToString());
                    pre_num = (float)(System.Math.Round(data.march_team_buff_value, 3) * 100);
                }
                var data1 = GDSKit.march_team_buff.GetInstance(now_gds.buff_id.ToString());
                now_num = (float)(System.Math.Round(data1.march_team_buff_value, 3) * 100);
                break;
            case 2://只有王城buff的取王城buff的数值
            case 3://既有行军队列，又有王城buff的，取王城buff的数值
                if (pre_gds == null)
                {
                    pre_num = 0;
                }
                else
                {
                    GDSKit.buff_table data = GDSKit.buff_table.GetInstance(pre_gds.buff_id);
                    pre_num = (float)(System.Math.Round(data.buff_value, 3) * 100);
                }
                var data2 = GDSKit.buff_table.GetInstance(now_gds.buff_id);
                now_num = (float)(System.Math.Round(data2.buff_value, 3) * 100);
                break;
        }

        Dictionary<string, object> idiArgs = new Dictionary<string, object>();
        string message = string.Empty;
        // At full level the text gives the current-level value plus a max-level note. Otherwise it
        // gives the previous level's value, then adds a next-level line with the new value unless
        // buff type is 0.
        if(isMaxLevel)
        {
            idiArgs.Add("this_level_effect_num", GetColoredStr(tipColor,now_num + "%" ));
            message = DI18n.T(idiKey, idiArgs);
            message = message + " - " + DI18n.T("research.maxlevel");
        }
        else
        {
            idiArgs.Add("this_level_effect_num", GetColoredStr(tipColor,pre_num + "%" ));//上一级描述数值
            message = DI18n.T(idiKey, idiArgs);
            idiArgs.Clear();

            if(buffType == 0)
            {
                idiArgs.Add("next_level_effect_num", string.Empty);
            }
            else
            {
                idiArgs.Add("next_level_effect_num", GetColoredStr(tipColor,now_num + "%" ));//下一级描述数值
            }

            string nextText =  "\n" + DI18n.T(next_lv_idiKey, idiArgs);
            if(buffType != 0)
                message = message + nextText;
        }
        message = GetColoredStr(tipNormalColor,message);

        return message;
    }
}
