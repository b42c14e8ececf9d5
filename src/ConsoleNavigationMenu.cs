/*
 * Builds a row of navigation items from a prefab, laid out left to right, and manages a single
 * preview object and two tip markers over that row. Layout and Build replace all items. The tip
 * position methods read item positions, so they mean something only after a layout. The default
 * preview shows whenever no preview is attached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A row of console navigation items: the four march teams (Layout()) or the chat tabs
/// (Layout(widths), one width an item), with a preview slot for the latest mail or report and
/// the two tips the team row points at one of its items.
/// </summary>
public class ConsoleNavigationMenu : MonoBehaviour
{
    public int menuCount;
    public List<GameObject> items = new List<GameObject>();
    public GameObject previewRoot;
    public GameObject defaultPreview;
    public GameObject prompTip;
    public GameObject chgTroopTips;
    public int itemInterval = 150;

    public Action hdlOnDefaultPreviewClicked;

    private GameObject _preview;

    public void Layout()
    {
        Build("ConsoleNavigationTeamMenuItem", null);
    }

    public void Layout(List<int> widthArray)
    {
        Build("ConsoleNavigationChatMenuItem", widthArray);
    }

    void Build(string prefabName, List<int> widthArray)
    {
        foreach (GameObject go in items)
        {
            // Old items are destroyed first so a second layout does not stack a new row on the old
            // one.
            NGUITools.Destroy(go);
        }
        items.Clear();
        GameObject template = App.ResMgr.LoadSync<GameObject>(prefabName);
        float x = 0;
        for (int i = 0; i < menuCount; i++)
        {
            GameObject go = NGUITools.AddChild(gameObject, template);
            go.transform.localPosition = new Vector3(x, 0, 0);
            // Item i's width sets where item i+1 starts: widths [100, 200] with menuCount 3 give x
            // = 0, 100, 300. Where there is no width, the step is itemInterval.
            x += (widthArray != null && i < widthArray.Count) ? widthArray[i] : itemInterval;
            items.Add(go);
        }
    }

    public void Init()
    {
        UIEventListener.Get(defaultPreview).onClick = go =>
        {
            if (hdlOnDefaultPreviewClicked != null)
            {
                hdlOnDefaultPreviewClicked();
            }
        };
        defaultPreview.SetActive(_preview == null);
    }

    public void AttachToPreview(GameObject go)
    {
        // Destroys any previous preview first, so at most one preview is attached.
        DettachPreview();
        _preview = go;
        Utils.AddChildAndReset(previewRoot, go);
        defaultPreview.SetActive(false);
    }

    public void DettachPreview()
    {
        if (_preview != null)
        {
            NGUITools.Destroy(_preview);
            _preview = null;
        }
        defaultPreview.SetActive(true);
    }

    public void ShowPrompTip(bool show)
    {
        prompTip.SetActive(show);
    }

    public void ShowChgTroopTips(bool show)
    {
        chgTroopTips.SetActive(show);
    }

    public void UpdatePrompTipPos(int index)
    {
        PlaceOver(prompTip, index);
    }

    public void UpdateChgTroopTipsPos(int index)
    {
        PlaceOver(chgTroopTips, index);
    }

    void PlaceOver(GameObject tip, int index)
    {
        // An index with no item leaves the tip where it is.
        if (index < 0 || index >= items.Count)
        {
            return;
        }
        Vector3 pos = tip.transform.localPosition;
        // Only x follows the item; the tip keeps its own y and z.
        pos.x = items[index].transform.localPosition.x;
        tip.transform.localPosition = pos;
    }

    public void AddMenu0FTETrigger()
    {
        // Needs at least one item, so call this only after a layout with menuCount above zero.
        FTEMask.AddTrigger(FTETriggerDefine.ConsoleNavigationMenu0, items[0]);
    }
}
