/*
 * Raises the sorting order of the menu's panels while a subview is attached and restores it on
 * detach, with _activing blocking overlapping attach or detach calls. AttachGUIViewAndActive
 * should run before DettachGUIViewAndDeative, since detach reads the orders that attach saved.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(UIPanel))]
public class ChromeIconsMenuWithPanelOrder : ChromeIconsMenu
{
    Dictionary<Transform, int> mChildrenPanSortOrder = new Dictionary<Transform,int>();
    public IEnumerator AttachGUIViewAndActive(GUIViewId viewId, bool topOfAll, params object[] args)
    {
        if( _activing )
        {
            yield break;
        }		
		_activing = true;

		//increment all the panel's sortingorder under this menu
        UIPanel[] menuPnls = this.GetComponentsInChildren<UIPanel>(true);
        // Panels below 1500, inactive ones included, are saved and lifted by 1500, so 10 becomes
        // 1510. Panels already at 1500 or more are left as they are.
        foreach( UIPanel menuPnl in menuPnls)
        {
            if(menuPnl.sortingOrder < 1500)
            {
                mChildrenPanSortOrder[menuPnl.transform] = menuPnl.sortingOrder;
                menuPnl.sortingOrder = menuPnl.sortingOrder + 1500;
            }
        }

        SetFlags(args);
        IEnumerator attachTask = AttachGUIViewAndActiveImp(viewId, topOfAll, args);
        yield return attachTask;        
		_activing = false;
		_activated = true;        
    }
    
    public IEnumerator DettachGUIViewAndDeative()
    {
        if( _activing )
        {
            yield break;
        }		
		_activing = true;
		yield return DeactiveImp();

		//restore the panel's sortingorder
        UIPanel[] menuPnls = this.GetComponentsInChildren<UIPanel>(true);
        foreach (UIPanel menuPnl in menuPnls)
        {
            if(mChildrenPanSortOrder.ContainsKey(menuPnl.transform))
            {
                menuPnl.sortingOrder = mChildrenPanSortOrder[menuPnl.transform];
            }
            else
            {
                // Panels with no saved order, such as ones added after attach or ones already at
                // 1500 or more, fall back to 0.
                menuPnl.sortingOrder = 0;
            }
        }

        mChildrenPanSortOrder.Clear();
        yield return AfterDeative();                
		_activing = false;
		_activated = false;		
    }
}
