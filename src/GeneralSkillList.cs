/*
 * Shows a general's skills in a ListView that makes rows on demand and reuses them. InitListView
 * must run before SetData, which stores the data and calls ReloadData so the handlers read the
 * stored list. Row heights come from laying out the template's own GeneralSkillItem with that
 * row's data. Rows the list hands back are deactivated and queued for reuse, while
 * _validSkillItems maps each on-screen index to its card so GetItem can reach it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class GeneralSkillList : MonoBehaviour {
    public ListView listView;
    public GameObject itemTemplate;
    public float yInterval = 18;
    public Action<GeneralSkillItem> generalSkillUpHandler;

    [System.NonSerialized]
    [HideInInspector]
    public bool skillListInited = false;

    GeneralSkillItem tempSkillItem;
    List<SkillFinalInfo> _skillItems;
    GeneralProxy.GeneralFinalInfo _generalInfo;
    proto_structs.General _general;
    readonly Queue<GameObject> _itemQueue = new Queue<GameObject>();
    /// <summary>
    /// Rows currently handed out, keyed by list index. An entry is removed when the list returns
    /// its row.
    /// </summary>
    readonly Dictionary<int, GeneralSkillItem> _validSkillItems = new Dictionary<int, GeneralSkillItem>(); 

    public void InitListView()
    {
        if (tempSkillItem == null)
        {
            tempSkillItem = itemTemplate.GetComponent<GeneralSkillItem>();
        }
        listView.getItemCountHandler = () =>
        {
            return _skillItems.Count;
        };
        listView.getItemHeightHandler = (index) =>
        {
            // Measures a row by running SetData on the template's own component, so the template
            // is laid out with this row's data.
            tempSkillItem.SetData(_skillItems[index], _generalInfo, _general);
            return tempSkillItem.GetHeight() + yInterval;
        };
        listView.getItemHandler = (index) =>
        {
            GameObject go = null;
            if (_itemQueue.Count > 0)
            {
                // A reused row keeps the levelUpHdl it was given when it was first created.
                go = _itemQueue.Dequeue();
                go.SetActive(true);
            }
            // no spare items
            else
            {
                go = GetSkillItem(_skillItems[index]);
                go.GetComponent<GeneralSkillItem>().levelUpHdl = generalSkillUpHandler;
            }
            _validSkillItems.Add(index, go.GetComponent<GeneralSkillItem>());

            return go;
        };

        listView.updateItemDataHandler = (item, index) =>
        {
            item.SetActive(true);
            // skillIndex is set before SetData, because SetData looks up the unlock level and the
            // learned state by it.
            item.GetComponent<GeneralSkillItem>().skillIndex = index;
            item.GetComponent<GeneralSkillItem>().SetData(_skillItems[index], _generalInfo, _general);
        };

        listView.returnItemHandler = (item, index) =>
        {
            item.SetActive(false);
            _itemQueue.Enqueue(item);
            _validSkillItems.Remove(index);
        };

        listView.afterAddItemHandler = (item, index) =>
        {
        };
    }

    public void SetData(List<SkillFinalInfo> skillItems, GeneralProxy.GeneralFinalInfo generalInfo, proto_structs.General general)
    {
        this._generalInfo = generalInfo;
        this._skillItems = skillItems;
        this._general = general;
        listView.ReloadData();
        skillListInited = true;
    }

    GameObject GetSkillItem(SkillFinalInfo skill)
    {
        var go = Instantiate(itemTemplate) as GameObject;
        return go;
    }

    /// <summary>
    /// Returns null for an index that has no row on screen.
    /// </summary>
    public GeneralSkillItem GetItem(int idx)
    {
        if (_validSkillItems.ContainsKey(idx))
        {
            return _validSkillItems[idx];
        }
        return null;
    }
}
