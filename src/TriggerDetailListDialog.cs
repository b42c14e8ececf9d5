/*
 * A scrolling list of the player's active treasures or of alliance city wars, chosen by the
 * UnfoldViewType passed to SetData. Init wires ListView callbacks to a GameObject pool and to
 * whichever data list matches the current type. It must run before SetData, because SetData
 * reloads the list right away. Each row gets gotoTreasureHandler as its go callback. The title
 * shows a count against the treasure limit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

public class TriggerDetailListDialog : GUIDialog
{
    public UILabel lbTtile;
    public ListView listView;
    public TriggerDetailListItem itemTemplete;
	public Color numNotFullColor;
    public Color numberMaxValueColor;
    /// <summary>
    /// 达到上线的颜色
    /// </summary>
	public Color numFullColor;
	public Color  titleColor;
    public System.Action<Coord> gotoTreasureHandler;


	/// <summary>
	/// type chooses which of the two data lists the callbacks read. Only the list for the current
	/// type is filled.
	/// </summary>
	private TriggerTipsMenuControl.UnfoldViewType type;
	private  List<proto_structs.TreasureInfo> treasureDatas;
	private  List<proto_structs.CityWar> cityWars;
    public float itemHeight = 180f;
    /// <summary>
    /// Rows returned by the ListView are deactivated and queued here. They are reused before any
    /// new row is instantiated from the template.
    /// </summary>
    private Queue<GameObject> objPool = new Queue<GameObject>();

    public void Init()
    {
        InitListView();
    }
	/*TreasureInfo*/
	public void SetData(TriggerTipsMenuControl.UnfoldViewType triggerType,List<proto_structs.TreasureInfo> treasures)
    {
        // The input is copied, so sorting newest first by createdAt leaves the caller's list
        // unchanged.
        type = triggerType;
        treasureDatas = new List<TreasureInfo>();
        treasureDatas.AddRange(treasures);
        treasureDatas.Sort(delegate (TreasureInfo x, TreasureInfo y)
			{
				if(x.createdAt > y.createdAt)return -1;
				else if(x.createdAt < y.createdAt) return 1;
				else return 0;
			}
        );
        listView.ReloadData();
        listView.ResetPosition();

        SetTitle();
    }


	/*city_war*/
	public void SetData(TriggerTipsMenuControl.UnfoldViewType triggerType, Dictionary<uint,proto_structs.CityWar> data)
	{
		// City wars are sorted by endAt descending, so the war ending latest comes first.
		type = triggerType;
		cityWars = new List<proto_structs.CityWar>();
		cityWars.AddRange(data.Values);
		cityWars.Sort(delegate (proto_structs.CityWar x, proto_structs.CityWar y)
			{
				if(x.endAt > y.endAt)return -1;
				else if(x.endAt < y.endAt) return 1;
				else return 0;
			}
		);
		listView.ReloadData();
		listView.ResetPosition();

		SetTitle();
	}
    void InitListView()
    {
        listView.getItemHandler = (int index) =>
        {
            GameObject item = null;
            if(objPool.Count > 0)
            {
                item = objPool.Dequeue();
            }
            else
            {
                item = GameObject.Instantiate(itemTemplete.gameObject) as GameObject;
            }
            item.SetActive(true);
            return item;
        };
        // Pooled rows are only deactivated, never destroyed. Their data is rebound through
        // updateItemDataHandler.
        listView.returnItemHandler = (GameObject item, int index) =>
        {
            item.SetActive(false);
            objPool.Enqueue(item);
        };
        listView.getItemHeightHandler = (int index) =>
        {
            return itemHeight;
        };
        // The handler is assigned on every bind, so rows keep working if gotoTreasureHandler is
        // set after Init.
        listView.updateItemDataHandler = (GameObject item, int index) =>
        {
            TriggerDetailListItem viewObj = item.GetComponent<TriggerDetailListItem>();
            viewObj.gotoHandler = this.gotoTreasureHandler;
			if(type == TriggerTipsMenuControl.UnfoldViewType.Treasure)
			{
				viewObj.SetData(treasureDatas[index]);   
			}
			else if(type == TriggerTipsMenuControl.UnfoldViewType.CityWar)
			{
				viewObj.SetData(cityWars[index]);   
			}
        };
        // When type matches neither case, the count is 0.
        listView.getItemCountHandler = () =>
        {
			if(type == TriggerTipsMenuControl.UnfoldViewType.Treasure)
			{
				return treasureDatas.Count;
			}
			else if(type == TriggerTipsMenuControl.UnfoldViewType.CityWar)
			{
				return cityWars.Count;
			}
			return 0;
        };
    }

    void OnClickGoto(Coord c)
    {
        if(gotoTreasureHandler!=null)
        {
            gotoTreasureHandler.Invoke(c);
        }
    }

    /// <summary>
    /// For treasures, the count uses NGUI colour tags, where [-] closes the last colour. Example: 3
    /// of limit 5 gives "3" in numNotFullColor and "/5" in numberMaxValueColor. 5 or more puts the
    /// whole "5/5" in numFullColor. With no treasures, the count is left out.
    /// </summary>
    void SetTitle()
    {

		if(type == TriggerTipsMenuControl.UnfoldViewType.Treasure)
		{
			int treasureNum = treasureDatas == null ? 0 : treasureDatas.Count;
			var max = App.ProxyMgr.TreasureProxy.GetTreasureItemLimit();
			string postfix = string.Empty;
			if (treasureNum > 0 )
			{
				if (treasureNum < max)
				{
                    postfix = Utils.Color2NGUIPrefix(numNotFullColor) + treasureNum.ToString() + "[-]" + Utils.Color2NGUIPrefix(numberMaxValueColor) + "/" + max.ToString()+"[-]" ;
				}
				else
				{
                    postfix = Utils.Color2NGUIPrefix(numFullColor) + treasureNum.ToString() + "/" + max.ToString()+"[-]" ;
				}
			}
            string tt = string.Empty;
            if (!string.IsNullOrEmpty(postfix))
            {
                tt = Utils.Color2NGUIPrefix(titleColor) + DI18n.T("dialog.treasure.going_title") + "  " +"(" + postfix + ")" +"[-]";  
            }
			else
			{
				tt = Utils.Color2NGUIPrefix(titleColor) + DI18n.T("dialog.treasure.going_title") +"[-]";  
			}
			lbTtile.text = tt; 
		}
		else if(type == TriggerTipsMenuControl.UnfoldViewType.CityWar)
		{
			lbTtile.text = DI18n.T("dialog.city_war_occupation.in_the_siege");  
		}
    }
}
