/*
 * Lays out the alliance function menu and routes picks to hdlChangeMenu. LoadFuncMenu builds one
 * row per menu id and keeps the rows in _items, which the count and selection updates then search
 * by id. A click and SetShowMenu both pass through onFuncMenuSelect, which highlights the row
 * before calling the handler.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The alliance screen: the join and create toggles of a player outside an alliance, the menu of
/// the alliance's functions with their unread counts, and the place (subViewParentObj) where the
/// chosen function's view is shown. Picking an entry goes to hdlChangeMenu.
/// </summary>
public class AllianceView : GUIView
{
    public UIToggle tglJoin;
    public UIToggle tglCreate;
    public UILabel lblJoin;
    public UILabel lblCreate;
    public UIGrid menuListView;
    public GameObject subViewParentObj;

    public Action<AllianceFuncMenuId> hdlChangeMenu;

    private List<AllianceFuncMenuItem> _items = new List<AllianceFuncMenuItem>();

    public void Init()
    {
        // Until LoadFuncMenu fills the list again, updates by id find no row.
        _items.Clear();
    }

    public void InitToggleLabel()
    {
        lblJoin.text = DI18n.T("alliance.menu.join");
        lblCreate.text = DI18n.T("alliance.menu.create");
    }

    public void LoadFuncMenu(HashSet<AllianceFuncMenuId> menuIds, Dictionary<AllianceFuncMenuId, uint> unread, Dictionary<AllianceFuncMenuId, int> special)
    {
        List<AllianceFuncMenuId> ids = new List<AllianceFuncMenuId>(menuIds);
        // Sorting by enum value gives the rows a fixed order, since a HashSet has none.
        ids.Sort();
        _items = UIGridItems.Fill<AllianceFuncMenuItem>(menuListView, "AllianceFuncMenuItem", ids.Count);
        for (int i = 0; i < ids.Count; i++)
        {
            AllianceFuncMenuId id = ids[i];
            uint count;
            int dot;
            // An id absent from either dictionary leaves count or dot at 0.
            unread.TryGetValue(id, out count);
            special.TryGetValue(id, out dot);
            _items[i].SetData(id, count, dot);
            // id is declared inside the loop, so each row's handler keeps its own menu id.
            UIEventListener.Get(_items[i].gameObject).onClick = go => onFuncMenuSelect(id);
        }
    }

    public void updateFuncMenu(AllianceFuncMenuId menuId, long count, int special = 0)
    {
        // Every row with that id is updated, not just the first one.
        foreach (AllianceFuncMenuItem item in _items)
        {
            if (item.menuId == menuId)
            {
                item.SetCount(count, special);
            }
        }
    }

    public void UpdateToggleAndMenuItem(AllianceFuncMenuId menuId)
    {
        foreach (AllianceFuncMenuItem item in _items)
        {
            item.objSelected.SetActive(item.menuId == menuId);
        }
    }

    public void onFuncMenuSelect(AllianceFuncMenuId menuId)
    {
        UpdateToggleAndMenuItem(menuId);
        // With no handler set, only the highlight changes.
        if (hdlChangeMenu != null)
        {
            hdlChangeMenu(menuId);
        }
    }

    public void SetShowMenu(AllianceFuncMenuId menuId)
    {
        onFuncMenuSelect(menuId);
    }
}
