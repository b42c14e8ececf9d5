/*
 * Draws one requirement row in the research dialog. SetData stores an item_state, and RefreshUI
 * colors the check icon and text by whether the row is met. It also picks an icon and text from
 * the name or arg. A jump button shows only for an unmet building requirement, and it leads to
 * that building's detail dialog, switching to the city scene first if needed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ResearchStateItem : MonoBehaviour {
    public UISprite sureSp1;
    public UISprite itemIconSp1;
    public UILabel textLb1;
    public UIButton buttonJump;
    item_state data1;
    static Action<int> dow;
    public UnityEngine.Color trueColor = UnityEngine.Color.green;
    public UnityEngine.Color falseColor = UnityEngine.Color.red;


    const string food_name = "food";
    const string wood_name = "wood";
    const string silver_name = "silver";
    const string research_name = "research";
    const string build_name = "building";

    /// <summary>
    /// name is a building or research id or a resource name, and lv is the level or amount needed.
    /// arg is "building" or "research", and it stays empty for resources.
    /// </summary>
    public class item_state
    {
        public string name;
        public int lv;
        public bool state;
        public string arg = string.Empty;
    }

    public void SetData(item_state mdata)
    {
        data1 = mdata;
        RefreshUI();
    }

    void RefreshUI()
    {
        if(data1.state)
        {
            sureSp1.spriteName = "com_icon_true";
            sureSp1.color = trueColor;
            textLb1.color = trueColor;
        }
        else
        {
            sureSp1.spriteName = "com_icon_false";
            sureSp1.color = falseColor;
            textLb1.color = falseColor;
        }
        itemIconSp1.spriteName = GetIconNmae(data1);
        textLb1.text = GetDesc(data1);
        bool isNea =  data1.arg == build_name;
        buttonJump.gameObject.SetActive(isNea && !data1.state);
        // Assigning onClick replaces the earlier handler, so repeated refreshes attach only one.
        UIEventListener.Get(buttonJump.gameObject).onClick = OnJump;
    }

    string GetIconNmae(item_state vo)
    {
        string name =  vo.name;
        string icon_name =string.Empty;
        // Resource names are checked before arg because resource rows have an empty arg.
        if(name.Equals(food_name))
        {
            icon_name = "icon_food";
        }
        else if(name.Equals(wood_name))
        {
            icon_name = "icon_wood";
        }
        else if(name.Equals(silver_name))
        {
            icon_name = "icon_silver";
        }
        else if(vo.arg.Equals(research_name))
        {
            icon_name = "icon_research";
        }
        else if(vo.arg.Equals(build_name))
        {
            icon_name = "icon_build";
        }
        return icon_name;
    }

    /// <summary>
    /// Resource rows show only the amount, while building and research rows fill the require_item
    /// template with the localized name and level; anything else shows nothing.
    /// </summary>
    string GetDesc(item_state vo)
    {
        //资源
        if(vo.name.Equals(food_name) || vo.name.Equals(wood_name) || vo.name.Equals(silver_name))
        {
            return vo.lv.ToString();
        }
        else if(vo.arg.Equals(build_name))//建筑
        {
            string name =  DI18n.T("building." + vo.name + ".name");
            Dictionary<string,object> d = new Dictionary<string, object>();
            d.Add("require_name",name);
            d.Add("require_lv",vo.lv.ToString());
            return DI18n.T("research.require_item",d);
        }
        else if(vo.arg.Equals(research_name))//研究
        {
            string name = DI18n.T("research." + vo.name + ".name");
            Dictionary<string, object> d = new Dictionary<string, object>();
            d.Add("require_name", name);
            d.Add("require_lv", vo.lv.ToString());
            return DI18n.T("research.require_item", d);
        }

        return string.Empty;
    }
    void OnJump(GameObject go)
    {
        App.GUIMgr.CloseAllDialogs();
        App.GUIMgr.MainChrome.CloseEventMenu(() =>
        {
            // slot stays -1 when no building has this name, and then nothing opens after the
            // dialogs close; with several matches the last one wins.
            int slot = -1;
            foreach (var item in App.ProxyMgr.CityProxy.bdlist.Values)
            {
                if (item.name == data1.name)
                {
                    slot = (int)item.slot;
                }
            }
            Action<int> clickBuildingAction = (slotID) =>
            {
                var building = App.ProxyMgr.CityProxy.GetBuilding((uint)slotID);
                var param = new Tupple<uint, bool>
                {
                    Item1 = building.slot,
                    Item2 = false
                };
                App.GUIMgr.OpenDialog(GUIDialogId.BuildingDetail, param);
            };

            if (slot != -1)
            {
                App.ProxyMgr.QuestProxy.bGuideToCityInfoMenu = true;
                if (!App.SceneMgr.IsInCityScene)
                {
                    // Outside the city the scene is switched first, and the detail dialog opens in
                    // the completion callback.
                    GameUtils.SwitchToCityScene(null, () =>
                    {
                        clickBuildingAction(slot);
                    }, null);
                }
                else
                {
                    clickBuildingAction(slot);
                }
            }
        });
    }
}
