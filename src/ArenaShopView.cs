using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The arena shop: the player's arena score and one row a ware, whose buy button goes to
/// hdlOnClickBuyItem.
/// </summary>
public class ArenaShopView : GUIView
{
    public UILabel lblScore;
    public UIGrid itemGrid;
    public UIScrollView scrollView;

    public Action<ArenaShopItemVo> hdlOnClickBuyItem;

    public void Init()
    {
        Clear();
    }

    public void Clear()
    {
        UIGridItems.Fill<ArenaShopListItem>(itemGrid, "ArenaShopListItem", 0);
    }

    public void SetData(List<ArenaShopItemVo> items, int score)
    {
        lblScore.text = score.ToString();
        var rows = UIGridItems.Fill<ArenaShopListItem>(itemGrid, "ArenaShopListItem", items.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].Init();
            rows[i].hdlOnClickBuyItem = hdlOnClickBuyItem;
            rows[i].SetData(items[i]);
        }
        scrollView.ResetPosition();
    }
}
