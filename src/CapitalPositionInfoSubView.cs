/*
 * Builds fourteen leader slots in a staggered layout, fills them from the capital leader data, and
 * shows an announcement box that only the capital leader can edit. Init must run before
 * UpdateInfos, because UpdateInfos indexes leaders_list by leader order and needs every slot to
 * exist. Slots are laid out column by column. Column 0 holds one slot at the middle anchor,
 * columns 1 to 6 each hold a top slot and a bottom slot, and column 7 holds one top slot.
 * UpdateTimes forwards a tick to every slot, and the two event handlers submit the announcement
 * and cap its length.
 */
using proto_structs;
using System.Collections.Generic;
using UnityEngine;

public class CapitalPositionInfoSubView : CapitalPositionBaseSubView
{
    //====================================需要引用的变量

    //公告板块title
    public UILabel lbl_announce_title;

    //修改公告按钮引用
    public GameObject btn_change_announce;

    //拖动区域引用
    public GameObject drag_content;

    //数据项1的实例化参考
    public CapitalLeaderInfoItem item_template;

    //铺设数据项使用的辅助引用
    public Transform start_anchor_x;//水平起始点

    public Transform top_anchor_y;//上顶点

    public Transform mind_anchor_y;//中间点

    public Transform bottom_anchor_y;//下顶点


    //提示按钮引用
    public TooltipBtn btn_tip;

    /// <summary>
    /// 公告面板的输入组件
    /// </summary>
    public UIInput input_area;

    //=======================私有变量
    private RpCapitalLeaderInfo capital_leaders_info;//临时保存的优先级信息
    /// <summary>
    /// Horizontal spacing between columns in local units: column i sits at start_anchor_x.x + i *
    /// distance, so column 7 is 3360 units right of column 0.
    /// </summary>
    private int distance = 480;//每一个得间距

    private List<CapitalLeaderInfoItem> leaders_list = new List<CapitalLeaderInfoItem>();//当前实例化对象列表



    public override void Init()
    {
        lbl_announce_title.text = DI18n.T("dialog.capital_war.leader.announce");
        btn_tip.msg = DI18n.T("hints.capital_war_leader");
        
        // The template itself is only cloned, never shown.
        Utils.SetActive(item_template.gameObject, false);

        //如果当前玩家不是盟主，则隐藏修改公告的按钮
        if (App.ProxyMgr.PlayerProxy.player.capitalPosition == CapitalPosition.CAPITAL_POSITION_LEADER)
        {
            Utils.SetActive(btn_change_announce, true);
            // Leaders get a clickable input field; with the collider disabled the other branch
            // leaves the text read-only even though the field is still visible.
            input_area.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            Utils.SetActive(btn_change_announce, false);
            input_area.GetComponent<BoxCollider>().enabled = false;
            

        }
        // leaders_list follows creation order: index 0 is the middle slot, indices 1 to 12 are
        // top/bottom pairs for columns 1 to 6, and index 13 is the top slot of column 7.
        for (int i = 0; i < 8; i++)
        {
            //1.实例化对象
            if (i == 0)
            {
                CapitalLeaderInfoItem leader_item = GameObject.Instantiate(item_template);
                Utils.SetActive(leader_item.gameObject, true);
                Utils.AddChildAndReset(drag_content, leader_item.gameObject);
                 // For i = 0 the x offset is zero, so this slot sits exactly at the horizontal
                 // start anchor.
                 leader_item.transform.localPosition = new Vector3(start_anchor_x.localPosition.x + i * distance, mind_anchor_y.localPosition.y, 0);
               
                leaders_list.Add(leader_item);

                continue;
            }
            if (i == 7)
            {
                CapitalLeaderInfoItem leader_item = GameObject.Instantiate(item_template);
                Utils.AddChildAndReset(drag_content, leader_item.gameObject);
                Utils.SetActive(leader_item.gameObject, true);
                leader_item.transform.localPosition = new Vector3(start_anchor_x.localPosition.x + i * distance, top_anchor_y.localPosition.y, 0);
              
                leaders_list.Add(leader_item);

                continue;
            }
            // Only i from 1 to 6 reaches here, since 0 and 7 continue earlier. The top slot is
            // added before the bottom one, so each column's pair occupies consecutive indices.
            if (i > 0)
            {
                CapitalLeaderInfoItem leader_item_1 = GameObject.Instantiate(item_template);
                Utils.AddChildAndReset(drag_content, leader_item_1.gameObject);
                Utils.SetActive(leader_item_1.gameObject, true);
                leader_item_1.transform.localPosition = new Vector3(start_anchor_x.localPosition.x + i * distance, top_anchor_y.localPosition.y, 0);
               
                leaders_list.Add(leader_item_1);


                CapitalLeaderInfoItem leader_item_2 = GameObject.Instantiate(item_template);
                Utils.AddChildAndReset(drag_content, leader_item_2.gameObject);
                Utils.SetActive(leader_item_2.gameObject, true);
                leader_item_2.transform.localPosition = new Vector3(start_anchor_x.localPosition.x + i * distance, bottom_anchor_y.localPosition.y, 0);
                
                leaders_list.Add(leader_item_2);
                continue;
            }
            



        }
       
     

    }//Init()

    public void UpdateInfos()
    {
        capital_leaders_info = App.ProxyMgr.CapitalWarProxy.capital_leader_info;
        // An empty or null announcement shows the localized default text instead of a blank field.
        if (string.IsNullOrEmpty(capital_leaders_info.Announcement))
        {
            var anc = DI18n.T("dialog.capital_war.leader.announce_default");
            input_area.value = anc;


        }
        else
        {
            input_area.value = capital_leaders_info.Announcement;
        }


        //数据服务，对特定位置的leaders_list添置数据
        for (int i = 0; i < capital_leaders_info.positions.Count; i++)
        {
            //先将其位置映射到优先级序号下，再添加

            leaders_list[GetOrderIndex((int)capital_leaders_info.positions[i].position)].SetData(capital_leaders_info.positions[i]);
            
        }//设置相应的人物数据

        // The loop above places each position's data into the slot given by its leader order.
        // Slots still without data then get placeholders numbered from one, so leaders_list[13]
        // shows 14.
        for (int i = 0; i < leaders_list.Count; i++)
        {
            if (!leaders_list[i].set_data_status)
            {
                leaders_list[i].SetEmptyData(i + 1);
            }
        }//设置相应的空白数据



	}//UpdateInfos()

    /// <summary>
    /// 私有接口，按优先级进行映射
    /// </summary>
    private int GetOrderIndex(int key)
    {
        // leader_order is one-based, so order 1 maps to leaders_list[0], the middle slot. The
        // result must fall in 0 to 13 to index the list.
        return GDSKit.kingdom_leadership.GetInstance(key).leader_order-1;

    }

    /// <summary>
    /// 更新时间
    /// </summary>
    public void UpdateTimes()
    {
        for (int i = 0; i < leaders_list.Count; i++)
        {
            leaders_list[i].UpdateTime();
        }
    }

    #region 事件相关
    //确认修改公告
    public void OnCampAnnounceSubmit()
    {
        // Deselecting first drops focus from the field before the text is sent to the server.
        input_area.isSelected = false;
        App.ProxyMgr.CapitalWarProxy.RequestChangeKingdomAnnounce(input_area.value);
    }

    //添加字数限制的判定
    public void OnCampAnnounceChange()
    {

        // Runs on each change, so pasted text is cut as well, e.g. a 60-character paste keeps its
        // first 50 characters.
        if (input_area.value.Length > 50)
        {
            input_area.value = input_area.value.Substring(0, 50);
        }
        
    }

    #endregion
}
