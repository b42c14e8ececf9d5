/*
 * Edits an alliance banner made of three parts (shape, background pattern and icon), each holding
 * a graphic index and a color index. Three pooled list views drive it: a fixed category list, a
 * graph list whose contents follow the focused category, and a color list shared by all
 * categories. Every graph or color pick is written straight into the banner field of whichever
 * category is focused. The save, cancel and randomize buttons only forward to delegates set from
 * outside.
 */
using System;
using UnityEngine;

public class AllianceBannerView : GUIView
{
    public GameObject bannerRoot;

    //category
    public ListView categoryPicker;
    public ListViewEntryBounce categoryBouncer;

    //center
    public ListView graphPicker;
    public ListViewEntryBounce graphBouncer;

    //color
    public ListView colorPicker;
    public ListViewEntryBounce colorBouncer;

    //OP
    public UIButton btnRandomize;
    public UIButton btnSave;
    public UIButton btnCancel;

    //graph
    public AllianceBanner banner;

    //template
    public AllianceBanner bannerTemplate;
    public BannerCategoryItem categoryItemTemplate;
    public BannerGraphItem graphItemTemplate;
    public BannerColorItem colorItemTemplate;

    public UILabel lblRandomText;
    public UILabel lblSave;
    public UILabel lblCancel;

    public GUIAnchor anchorBannerArea;
    public GameObject bannerAreaLine;

    public GUIAnchor anchorPickerArea;
    public GUIAnchor anchorButtonArea;

    /// <summary>
    /// Any of these may stay null; the matching click handler then does nothing.
    /// </summary>
    public Action hdlBtnRandomize = null;
    public Action hdlBtnSave = null;
    public Action hdlBtnCancel = null;

    /// <summary>
    /// Must run before SetData. It creates the banner and installs item handlers on all three
    /// pickers, but loads data only into the category list; the graph and color lists are loaded by
    /// OnCategorySwitch.
    /// </summary>
    public void Init()
    {
        //string words
        lblRandomText.text = DI18n.T("button.random_flag");
        lblSave.text = DI18n.T("button.save");
        lblCancel.text = DI18n.T("button.cancel");

        //banner
        banner = GameObject.Instantiate(bannerTemplate) as AllianceBanner;
        // The banner is a fresh clone of bannerTemplate that replaces whatever banner held, placed
        // under bannerRoot; every handler below edits this clone.
        Utils.AddChildAndReset(bannerRoot, banner.gameObject, true, true);

        //category list
        categoryPicker.getItemCountHandler = () => { return 3; };
        // There are three categories, and focus index 0, 1 and 2 select shape, pattern and symbol
        // in every handler that switches on categoryBouncer.CurrentFocusEntry.
        categoryPicker.getItemHeightHandler = idx => { return 72f; };
        categoryPicker.getItemHandler = idx =>
        {
            GameObject go = App.GameObjectPool.SpawnGo(categoryItemTemplate.gameObject);
            return go;
        };
        categoryPicker.returnItemHandler = (go, idx) =>
        {
            App.GameObjectPool.RecycleGo(categoryItemTemplate.name, go);
        };
        categoryPicker.updateItemDataHandler = (go, idx) =>
        {
            var item = go.GetComponent<BannerCategoryItem>();
            switch (idx)
            {
                case 0: item.SetLabel(DI18n.T("button.flag_shape")); break;
                case 1: item.SetLabel(DI18n.T("button.flag_background")); break;
                case 2: item.SetLabel(DI18n.T("button.flag_icon")); break;
                default: break;
            }
        };
        categoryBouncer.onEntryEntered = OnCategorySwitch;

        // The count is read at reload time from the focused category, so the list changes size
        // only after ReloadData. An unknown focus index gives an empty list.
        graphPicker.getItemCountHandler = () =>
        {
            int focusIdx = categoryBouncer.CurrentFocusEntry;
            switch (focusIdx)
            {
                case 0: return banner.shapeCount;
                case 1: return banner.patternCount;
                case 2: return banner.symbolCount;
                default: return 0;
            }
        };
        graphPicker.getItemHeightHandler = idx => { return 142f; };
        graphPicker.getItemHandler = idx =>
        {
            GameObject go = App.GameObjectPool.SpawnGo(graphItemTemplate.gameObject);
            return go;
        };
        graphPicker.returnItemHandler = (go, idx) =>
        {
            App.GameObjectPool.RecycleGo(graphItemTemplate.name, go);
        };
        graphPicker.updateItemDataHandler = (go, idx) =>
        {
            var item = go.GetComponent<BannerGraphItem>();
            int focusIdx = categoryBouncer.CurrentFocusEntry;
            switch (focusIdx)
            {
                case 0: item.SetGraph(AllianceBanner.GetShapeSprName(idx)); break;
                // Pattern sprites depend on the current shape as well as the entry, e.g. entry 2
                // under shape 1 asks for GetPatternSprName(1, 2).
                case 1: item.SetGraph(AllianceBanner.GetPatternSprName(banner.ShapeIdx, idx)); break;
                case 2: item.SetGraph(AllianceBanner.GetSymbolSprName(idx)); break;
                default: break;
            }
        };
        graphBouncer.onEntryEntered = OnGraphSwitch;

        // The color count does not depend on the focused category.
        colorPicker.getItemCountHandler = () => { return AllianceBanner.colors.Length; };
        colorPicker.getItemHeightHandler = idx => { return 67f; };
        colorPicker.getItemHandler = idx =>
        {
            GameObject go = App.GameObjectPool.SpawnGo(colorItemTemplate.gameObject);
            return go;
        };
        colorPicker.returnItemHandler = (go, idx) =>
        {
            App.GameObjectPool.RecycleGo(colorItemTemplate.name, go);
        };
        colorPicker.updateItemDataHandler = (go, idx) =>
        {
            var item = go.GetComponent<BannerColorItem>();
            item.SetColor(AllianceBanner.colors[idx]);

        };
        colorBouncer.onEntryEntered = OnColorSwitch;

        //init default
        categoryPicker.ReloadData();
    }



    /// <summary>
    /// Loads the flag string, then resets the editor to the shape category, with the graph and
    /// color bouncers on the banner's shape and shape color.
    /// </summary>
    public void SetData(string flagStr)
    {
        banner.SetFlagStr(flagStr);
        categoryBouncer.JumpToEntry(0);
        graphBouncer.JumpToEntry(banner.ShapeIdx);
        colorBouncer.JumpToEntry(banner.ShapeColorIdx);
    }


    #region Handles

    /// <summary>
    /// Reloads both lists first so counts and sprites match the new category, then moves each
    /// bouncer to the index already stored for it; e.g. index 2 shows SymbolIdx and SymbolColorIdx.
    /// Any other index reloads but moves nothing.
    /// </summary>
    private void OnCategorySwitch(int idx)
    {
        graphPicker.ReloadData();
        colorPicker.ReloadData();

        switch (idx)
        {
            case 0:
                graphBouncer.JumpToEntry(banner.ShapeIdx);
                colorBouncer.JumpToEntry(banner.ShapeColorIdx);
                break;
            case 1:
                graphBouncer.JumpToEntry(banner.PatternIdx);
                colorBouncer.JumpToEntry(banner.PatternColorIdx);
                break;
            case 2:
                graphBouncer.JumpToEntry(banner.SymbolIdx);
                colorBouncer.JumpToEntry(banner.SymbolColorIdx);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Only the graph index of the focused part changes; its color index is untouched.
    /// </summary>
    private void OnGraphSwitch(int idx)
    {

        int focusIdx = categoryBouncer.CurrentFocusEntry;
        switch (focusIdx)
        {
            case 0: banner.ShapeIdx = idx; break;
            case 1: banner.PatternIdx = idx; break;
            case 2: banner.SymbolIdx = idx; break;
            default: break;
        }

    }

    /// <summary>
    /// After storing the color index on the focused part, the graph list is reloaded so its items
    /// are rebuilt through updateItemDataHandler.
    /// </summary>
    private void OnColorSwitch(int idx)
    {
        int focusIdx = categoryBouncer.CurrentFocusEntry;
        switch (focusIdx)
        {
            case 0: banner.ShapeColorIdx = idx; break;
            case 1: banner.PatternColorIdx = idx; break;
            case 2: banner.SymbolColorIdx = idx; break;
            default: break;
        }
        graphPicker.ReloadData();
    }

    /// <summary>
    /// These click handlers change no banner state themselves.
    /// </summary>
    public void OnBtnSaveClicked()
    {
        if (null != hdlBtnSave)
        {
            hdlBtnSave();
        }
    }

    public void OnBtnCancelClicked()
    {
        if (null != hdlBtnCancel)
        {
            hdlBtnCancel();
        }
    } 

    public void OnBtnRandomClicked()
    {
        if (null != hdlBtnRandomize)
        {
            hdlBtnRandomize();
        }
    }

    #endregion

}
