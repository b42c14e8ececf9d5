using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The research tree: a tab a research category, and the researches of the chosen one with their
/// levels (ResearchProxy); a tap on a research goes to hdlSlotClicked, on a tab to
/// hdlToggleClicked. The research that produces silver is the research centre guide's trigger.
/// </summary>
public class ResearchView : GUIView
{
    public UIGrid tabGrid;
    public UIGrid slotGrid;
    public UIScrollView scrollView;

    public Action<int> hdlToggleClicked;
    public Action<ResearchGraphVO> hdlSlotClicked;

    private List<string> _categories;

    public void Init(List<string> categories, int selectedIndex)
    {
        _categories = categories;
        var tabs = UIGridItems.Fill<ResearchTabItem>(tabGrid, "ResearchTabItem", categories.Count);
        for (int i = 0; i < tabs.Count; i++)
        {
            int index = i;
            tabs[i].lblName.text = DI18n.T("research.sort." + categories[i]);
            UIEventListener.Get(tabs[i].gameObject).onClick = go => hdlToggleClicked(index);
            // The research guides focus the troop and the resource tab.
            if (categories[i] == "troop")
            {
                FTEMask.AddTrigger(FTETriggerDefine.UpgradeTroopResearchButton, tabs[i].gameObject);
            }
            else if (categories[i] == "resource")
            {
                FTEMask.AddTrigger(FTETriggerDefine.UpgradeResourceResearchButton, tabs[i].gameObject);
            }
        }
        SetData(selectedIndex);
    }

    public void SetData(int index)
    {
        var tabs = UIGridItems.Fill<ResearchTabItem>(tabGrid, "ResearchTabItem", _categories.Count);
        for (int i = 0; i < tabs.Count; i++)
        {
            tabs[i].objSelected.SetActive(i == index);
        }
        List<ResearchGraphVO> vos = GetResearches(_categories[index]);
        var slots = UIGridItems.Fill<ResearchSlotItem>(slotGrid, "ResearchSlotItem", vos.Count);
        for (int i = 0; i < slots.Count; i++)
        {
            slots[i].SetData(vos[i], hdlSlotClicked);
            if (vos[i].nextLevelGDS != null && vos[i].nextLevelGDS.research_param == "silver")
            {
                FTEMask.AddTrigger(FTETriggerDefine.EventMenuResearchSilverProduce, slots[i].gameObject);
            }
        }
    }

    /// <summary>
    /// One entry a research of the category, in table order, with the player's level, the highest
    /// level and the row of the next level (null at the top).
    /// </summary>
    public static List<ResearchGraphVO> GetResearches(string category)
    {
        var byName = new Dictionary<string, ResearchGraphVO>();
        var list = new List<ResearchGraphVO>();
        GDSKit.research.Find(delegate(GDSKit.research row)
        {
            if (row.research_sort == category)
            {
                ResearchGraphVO vo;
                if (!byName.TryGetValue(row.research_name, out vo))
                {
                    vo = new ResearchGraphVO();
                    vo.name = row.research_name;
                    vo.curLevel = App.ProxyMgr.ResearchProxy.GetResearchLevel(row.research_name);
                    byName[vo.name] = vo;
                    list.Add(vo);
                }
                vo.maxLevel = Mathf.Max(vo.maxLevel, row.research_level);
                if (row.research_level == vo.curLevel + 1)
                {
                    vo.nextLevelGDS = row;
                }
            }
            return false;
        });
        return list;
    }

    public void ResetPosition()
    {
        scrollView.ResetPosition();
    }
}
