/*
 * Shows the world map guide: a pooled ListView of illustration entries ordered by
 * world_map_illustration_order, and, for the selected entry, an illustration sprite plus one tips
 * row per line of its localized description. The selection is tracked by name in
 * current_guide_name, which keeps its value across repeated Init calls. Clicking a row updates the
 * name, rewrites the tips and reloads the list so every row redraws its selected state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MapSceneGuideView : GUIDialog
{
    public UILabel lbl_title;
    public UISprite spr_illustrate;
    public UIButton btn_close;
    public ListView guide_list_view;
    public MapSceneGuideItem guide_item_template;
    public MapSceneTipsInfo tips_info_template;
    public GameObject tips_anchor;

    private List<MapSceneTipsInfo> tips_info_list = new List<MapSceneTipsInfo>();
    private List<GDSKit.world_map_illustration> guide_item_list;
    private Queue<MapSceneGuideItem> item_pool = new Queue<MapSceneGuideItem>();

    /// <summary>
    /// Empty until Init picks the entry whose order is 1, and stays empty if no such entry exists.
    /// </summary>
    private string current_guide_name = string.Empty;

    public void Init()
    {
        lbl_title.text = DI18n.T("button.world_map_illustration.name");

        if (guide_item_list == null)
        {
            // The config table is read once. The predicate accepts every row and, as a side
            // effect, picks the order-1 entry as the first selection.
            guide_item_list = GDSKit.world_map_illustration.Find((obj) =>
                {
                    if (string.IsNullOrEmpty(current_guide_name) && obj.world_map_illustration_order == 1)
                    {
                        current_guide_name = obj.world_map_illustration_name;
                    }
                    return true;
                });
        }

        guide_item_list.Sort((x, y) =>
            {
                return x.world_map_illustration_order - y.world_map_illustration_order;
            });

        // Rows come from item_pool when possible. The click handler is attached only when a row is
        // created, so pooled rows keep it.
        guide_list_view.getItemHandler = (index) =>
            {
                MapSceneGuideItem script = null;
                if (item_pool.Count > 0)
                {
                    script = item_pool.Dequeue();
                }
                else
                {
                    var item = GameObject.Instantiate(guide_item_template.gameObject) as GameObject;
                    script = item.GetComponent<MapSceneGuideItem>();
                    UIEventListener.Get(item).onClick = new UIEventListener.VoidDelegate(OnItemClick);
                }
                script.gameObject.SetActive(true);
                return script.gameObject; 
            };

        guide_list_view.returnItemHandler = (item, index) =>
            {
                item.SetActive(false);
                item_pool.Enqueue(item.GetComponent<MapSceneGuideItem>());
            };

        guide_list_view.getItemCountHandler = () =>
            {
                return guide_item_list.Count;
            };

        guide_list_view.getItemHeightHandler = (index) =>
            {
                // Every row has a fixed height of 115.
                return 115f;
            };

        guide_list_view.updateItemDataHandler = (item, index) =>
            {
                var script = item.GetComponent<MapSceneGuideItem>();
                GDSKit.world_map_illustration data = guide_item_list[index];
                script.SetData(data, (current_guide_name == data.world_map_illustration_name));
            };

        SetGuideInfo(current_guide_name);

        guide_list_view.ReloadData();
    }

    private void OnItemClick(GameObject go)
    {
        MapSceneGuideItem script = go.GetComponent<MapSceneGuideItem>();
        // Clicking the row that is already selected does nothing; otherwise ReloadData redraws all
        // rows so the old selection turns off.
        if (current_guide_name == script.Name)
        {
            return;
        }
        script.SetSelected(true);
        current_guide_name = script.Name;
        SetGuideInfo(current_guide_name);
        guide_list_view.ReloadData();
    }

    private void SetGuideInfo(string content)
    {
        string str = DI18n.T("dialog.world_map_illustration." + content + ".desc");
        // Each line of the description gets one tips row. Rows are created on demand and placed 70
        // units apart, so the third sits at y = -140. Rows beyond the line count are hidden and
        // kept for reuse.
        string[] str_group = str.Split(new char[] { '\n' });

        int index = 0;
        for (; index < str_group.Length; index++)
        {
            if (index + 1 > tips_info_list.Count)
            {
                var info = GameObject.Instantiate(tips_info_template) as MapSceneTipsInfo;
                Utils.AddChild(tips_anchor, info.gameObject);
                info.transform.localPosition = new Vector3(0, -70 * index, 0);
                info.transform.localScale = new Vector3(1f, 1f, 1f);
                tips_info_list.Add(info);
            }
            Utils.SetActive(tips_info_list[index].gameObject, true);
            tips_info_list[index].SetData(str_group[index]);
        }

        for (; index < tips_info_list.Count; index++)
        {
            Utils.SetActive(tips_info_list[index].gameObject, false);
        }

        spr_illustrate.spriteName = "subicon_" + content;
    }
}
