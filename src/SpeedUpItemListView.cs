/*
 * Pooled list of speed-up items. SetData sorts the items into job-specific and common sections,
 * each ordered by parameter_1, and rebinds the ListView callbacks. The special section comes
 * first, and the first row of each section gets a title and height_2. Rows are pooled components
 * cloned from ListItemTmp, and their buy and use clicks are forwarded to hdlBtnBuyAndUseClicked
 * and hdlBtnUseClicked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

public class SpeedUpItemListView : MonoBehaviour
{
    public float height_1 = 150;
    public float height_2 = 200;
    public ListView listView;
    public SpeedUpItemListItem ListItemTmp;
    private Queue<SpeedUpItemListItem> m_Pool = new Queue<SpeedUpItemListItem>();
    public Action<ItemVO> hdlBtnBuyAndUseClicked;
    public Action<ItemVO> hdlBtnUseClicked;
    private List<ItemVO> common_List = new List<ItemVO>();
    private List<ItemVO> special_List = new List<ItemVO>();
    public void SetData(List<ItemVO> items, PlayerItemType _itemType, JobVO.JobType _jobType)
    {
        common_List.Clear();
        special_List.Clear();
        // parameter_2 of 0 marks a common item, and a value equal to the job type marks a special
        // one; items with other values are left out. With job type 3, items with 0, 3 and 5 go to
        // common, special and nowhere.
        if (_itemType == PlayerItemType.ITEM_TYPE_SPEEDUP)
        {
            for (int i = 0; i < items.Count; i++)
            {
                ItemVO vo = items[i];
                if (vo.item.parameter_2 == 0)
                {
                    common_List.Add(vo);
                }
                else if (vo.item.parameter_2 == (int)_jobType)
                {
                    special_List.Add(vo);
                }
            }
            // Ascending by parameter_1 via subtraction.
            common_List.Sort((ItemVO a,ItemVO b)=>{
                return (a.item.parameter_1)-(b.item.parameter_1);
            });
            if (special_List.Count > 0)
            {
                special_List.Sort((ItemVO a, ItemVO b) =>
                {
                    return (a.item.parameter_1) - (b.item.parameter_1);
                });
            }
        }
        else
        {
            // For other item types common_List becomes the caller's list itself, so this sort
            // reorders the caller's list in place; the special section stays empty.
            common_List = items;
            common_List.Sort((ItemVO a, ItemVO b) =>
            {
                return (a.item.parameter_1) - (b.item.parameter_1);
            });
        }
        // The template stays hidden; only its clones are shown.
        ListItemTmp.gameObject.SetActive(false);
        listView.getItemHandler = GetItem;
        listView.returnItemHandler = ReturnItem;
        listView.updateItemDataHandler = UpdateItemData;
        listView.getItemCountHandler = GetItemCount;
        listView.getItemHeightHandler = GetItemHeight;
        listView.Clear();
        // Destroys rows left in the pool, so the reload clones fresh rows from the template.
        ClearPool();
        listView.ReloadData();
    }

    private void ClearPool()
    {
        listView.Clear();
        foreach (SpeedUpItemListItem item in m_Pool)
        {
            NGUITools.Destroy(item.gameObject);
        }
        m_Pool.Clear();
    }

    private GameObject GetItem(int index)
    {
        SpeedUpItemListItem item = null;
        if (m_Pool.Count > 0)
            item = m_Pool.Dequeue();
        else
            item = Instantiate(ListItemTmp) as SpeedUpItemListItem;
        item.gameObject.SetActive(true);
        return item.gameObject;
    }

    private void ReturnItem(GameObject item, int index)
    {
        item.SetActive(false);
        m_Pool.Enqueue(item.GetComponent<SpeedUpItemListItem>());
    }

    /// <summary>
    /// With 2 specials and 3 commons, indices 0–1 are special_List[index] and 2–4 are
    /// common_List[index - 2]. Index 0 gets the special title and index 2 the general title.
    /// Without specials there are no titles.
    /// </summary>
    private void UpdateItemData(GameObject itemGo, int index)
    {
        string title = null;
        ItemVO itemVO;
        if (special_List.Count > 0)
        {
            if (index < special_List.Count)
            {
                itemVO = special_List[index];
            }
            else
            {
                itemVO = common_List[index - special_List.Count];
            }
            if (index == 0)
            {
                title = DI18n.T("dialog.speedup.special");
            }
            else if (index == special_List.Count)
            {
                title = DI18n.T("dialog.speedup.general");
            }
        }
        else
        {
            itemVO = common_List[index];
        }
        SpeedUpItemListItem speedUpItemListItem = itemGo.GetComponent<SpeedUpItemListItem>();
        speedUpItemListItem.SetData(itemVO, title, height_1, height_2);

        // Reassigned on every bind because pooled rows are reused across items.
        speedUpItemListItem.hdlBtnBuyClicked = OnBtnBuyAndUseClicked;
        speedUpItemListItem.hdlBtnUseClicked = OnBtnUseClicked;
    }

    private int GetItemCount()
    {
        return common_List.Count + special_List.Count;
    }

    /// <summary>
    /// Mirrors UpdateItemData: titled rows (first special, first common) are height_2 tall, and the
    /// rest are height_1.
    /// </summary>
    private float GetItemHeight(int index)
    {

        if (special_List.Count > 0)
        {
            if (index == 0 || index == special_List.Count)
            {
                return height_2;
            }
        }
        return height_1;
    }

    private void OnBtnBuyAndUseClicked(ItemVO itemVO)
    {
        hdlBtnBuyAndUseClicked(itemVO);
    }

    private void OnBtnUseClicked(ItemVO itemVO)
    {
        hdlBtnUseClicked(itemVO);
    }
}
