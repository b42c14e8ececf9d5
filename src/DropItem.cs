/*
 * Shows one reward or drop entry in an NGUI interface: an icon, a quality frame with an optional
 * glow effect, a count label and a name label, all filled in from a DropItemVO. SetData is the
 * entry point. It picks the icon source and the name colour from the drop type. It then picks the
 * frame colour and effect from the quality, lets UpdateStyle arrange the labels for the entry's
 * style, and finally writes the count and name text. SetData stores the value object and the
 * item-info flag, which UpdateStyle and OnClick read later. Awake must run first so the polygon
 * sprites and the widget reference are ready. A click opens a general or item detail dialog for
 * the stored entry.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

using GDSKit;
using proto_structs;

[System.Reflection.Obfuscation(Exclude = true)]
public class DropItem : MonoBehaviour
{
    public static float Width = 140;
    public static float Height = 140;
    public UISprite icon;
    public LoadTexture texIcon;
    public UISprite frame;
    public UILabel count;
    public UILabel lblCountBesides;
    public UILabel lblName;
    public UIGrid gridLabel;
    public UILabel lblCount_cost;
    public GameObject commonIcon;
    public GameObject fragmentIcon;
    public PolygonSprite sprFragment;
    public PolygonSprite sprBg;
    public UISprite sprQualityFrame;
    public GameObject luckyDraw;
    public UILabel lblCount_luckyDraw;
    public UIAtlas generalAtlas;
    public UIAtlas equipmentAtlas;
    public GameObject common_effect_temp;
    public GameObject fragment_effect_temp;

    /// <summary>
    /// Used for counts unless a rule below picks the gain or loss colour instead.
    /// </summary>
    public static Color defaultCountCol = new Color(1,0.972549f,0.7921569f);
    /// <summary>
    /// Chosen only for RESOURCE entries whose count is above zero.
    /// </summary>
    public static Color countResGainCol = new Color(0.08235294f,0.84313726f,0.2509804f);
    /// <summary>
    /// Chosen for RESOURCE entries with a negative count, and later for any count that is zero or
    /// below, whatever the drop type.
    /// </summary>
    public static Color countResLoseCol = new Color(0.98039216f,0.73333335f,0.1882353f);

    private DropItemVO _vo;
    /// <summary>
    /// Effect instances are created lazily from the templates on first need and then reused by
    /// later SetData calls. SetData hides one whenever it shows the other.
    /// </summary>
    private GameObject obj_effect_common;
    private GameObject obj_effect_fragment;
    /// <summary>
    /// Filled in Awake from a UIWidget on the same object. WaitUntilItemShow reads its alpha.
    /// </summary>
    private UIWidget widget;
    /// <summary>
    /// Gates OnClick. While false, clicking the item does nothing.
    /// </summary>
    private bool _showItemToaster = true;
    /// <summary>
    /// Path buffer built up by PrintParentName. It is reset at the start of each logging pass.
    /// </summary>
    private string parentName = string.Empty;

    /// <summary>
    /// Six vertices in 0–1 coordinates: a square set in from each edge by 0.055, with two opposite
    /// corners cut. Awake applies it to both polygon sprites, and the list is shared by every
    /// instance.
    /// </summary>
    public static List<Vector2> polys = new List<Vector2>() {
        new Vector2(0.945f, 0.055f),
        new Vector2(0.319f, 0.055f),
        new Vector2(0.055f, 0.319f),
        new Vector2(0.055f, 0.945f),
        new Vector2(0.681f, 0.945f),
        new Vector2(0.945f, 0.681f),
    };

    void Awake()
    {
        // Each sprite gets the shape only if it is assigned in the prefab. Items without a
        // fragment view skip this.
        if (sprFragment != null)
            sprFragment.ClearAndAddPolygon(polys);
        if (sprBg != null)
            sprBg.ClearAndAddPolygon(polys);
        widget = gameObject.GetComponent<UIWidget>();
    }

    /// <summary>
    /// For the Cost, CountBesidesIcon and CountBesidesIconNoScale styles, SetData later resets the
    /// scale in UpdateStyle. A scale set before SetData does not survive those styles.
    /// </summary>
    public void SetLocalScale(Vector3 localScale)
    {
        this.transform.localScale = localScale;
    }

    /// <summary>
    /// Same as the two-argument overload with item-info mode off, so UpdateStyle applies the
    /// entry's own style.
    /// </summary>
    public void SetData(DropItemVO vo)
    {
        SetData(vo, false);
    }

    /// <summary>
    /// When true, UpdateStyle hides the cost, side-count, grid and lucky-draw parts for every style
    /// and skips the style switch.
    /// </summary>
    private bool is_item_info = false;
    public void SetData(DropItemVO vo, bool _is_item_info)
    {
        _vo = vo;
        is_item_info = _is_item_info;
        // Color.clear acts as a marker for "no name colour chosen". A drop type outside the switch
        // leaves it clear, and the name label then keeps its current colour.
        Color name_color = Color.clear;
        Color count_color = defaultCountCol;
        bool show_frame = true;
        bool frame_effect = true;

        // Each case switches between the common and fragment roots and between the atlas sprite
        // and the loaded texture. For example, ITEM hides the sprite and sets texIcon to the
        // item's icon name. Several cases write quality 0 back into the passed value object, so
        // the caller's object keeps that change.
        switch (vo.mDropType)
        {
            case DropItemVO.DropType.GENERAL:
                if (commonIcon != null)
                {
                    commonIcon.SetActive(true);
                }
                if (fragmentIcon != null)
                {
                    fragmentIcon.SetActive(false);
                }
                icon.atlas = generalAtlas;
                icon.gameObject.SetActive(true);
                texIcon.gameObject.SetActive(false);
                // The sprite name comes from the lower-cased general name, so a general named
                // "Abc" maps to "gnr_icon_abc" in the general atlas.
                icon.spriteName = "gnr_icon_" + vo.mGeneralInfo.name.ToLower();
                icon.color = Color.white;
                name_color = Utils.getQualityColor(vo.quality);
                break;

            case DropItemVO.DropType.ITEM:
                if (commonIcon != null)
                {
                    commonIcon.SetActive(true);
                }
                if (fragmentIcon != null)
                {
                    fragmentIcon.SetActive(false);
                }
                icon.gameObject.SetActive(false);
                texIcon.gameObject.SetActive(true);
                texIcon.spriteName = vo.mItemInfo.iconName;
                name_color = Utils.getQualityColor(vo.quality);
                break;

            case DropItemVO.DropType.RESOURCE:
                if (commonIcon != null)
                {
                    commonIcon.SetActive(true);
                }
                if (fragmentIcon != null)
                {
                    fragmentIcon.SetActive(false);
                }
                icon.gameObject.SetActive(false);
                texIcon.gameObject.SetActive(true);
                texIcon.spriteName = vo.mItemInfo.iconName;
                // Resources always use the quality-0 name colour. The count colour is chosen only
                // for a non-zero count: positive gives the gain colour, negative gives the loss
                // colour.
                name_color = Utils.getQualityColor(0);
                if (vo.count != 0)
                {
                    count_color = vo.count > 0 ? countResGainCol : countResLoseCol;
                }
                // With quality forced to 0, the frame colour below is the quality-0 colour. No
                // glow is shown unless the item type is gold.
                vo.quality = 0;
                show_frame = true;
                break;

            case DropItemVO.DropType.FRAGMENT:
                if (commonIcon != null)
                {
                    commonIcon.SetActive(false);
                }
                if (fragmentIcon != null)
                {
                    fragmentIcon.SetActive(true);
                    // If the fragment root has a child named "rbg", it is hidden. The lookup goes
                    // only one level deep.
                    Transform frbg_obj = fragmentIcon.transform.FindChild("rbg");
                    if (frbg_obj != null)
                    {
                        frbg_obj.gameObject.SetActive(false);
                    }
                }
                sprFragment.atlas = generalAtlas;
                sprFragment.spriteName = "gnr_icon_" + vo.mGeneralInfo.name.ToLower();
                sprQualityFrame.color = Utils.getQualityColor(vo.quality);
                name_color = Utils.getQualityColor(vo.quality);
                // Fragments use the fragment glow template instead of the common one when their
                // quality calls for an effect.
                frame_effect = false;
                break;

            case DropItemVO.DropType.GENERAL_EXP:
                if (commonIcon != null)
                {
                    commonIcon.SetActive(true);
                }
                if (fragmentIcon != null)
                {
                    fragmentIcon.SetActive(false);
                }
                icon.gameObject.SetActive(false);
                texIcon.gameObject.SetActive(true);
                texIcon.spriteName = vo.mItemInfo.iconName;
                vo.quality = 0;
                show_frame = true;
                name_color = Utils.getQualityColor(vo.quality);
                break;

            case DropItemVO.DropType.GENERAL_EXPLOIT:
                if (commonIcon != null) {
                    commonIcon.SetActive(true);
                }
                if (fragmentIcon != null) {
                    fragmentIcon.SetActive(false);
                }
                icon.gameObject.SetActive(false);
                texIcon.gameObject.SetActive(true);
                texIcon.spriteName = vo.mItemInfo.iconName;
                vo.quality = 0;
                show_frame = true;
                name_color = Utils.getQualityColor(vo.quality);
                break;

            case DropItemVO.DropType.GENERAL_SOUL:
                if (commonIcon != null)
                {
                    commonIcon.SetActive(true);
                }
                if (fragmentIcon != null)
                {
                    fragmentIcon.SetActive(false);
                }
                icon.gameObject.SetActive(false);
                texIcon.gameObject.SetActive(true);
                texIcon.spriteName = vo.mItemInfo.iconName;
                vo.quality = 0;
                show_frame = true;
                name_color = Utils.getQualityColor(vo.quality);
                break;

            case DropItemVO.DropType.VIP_EXP:
                if (commonIcon != null)
                {
                    commonIcon.SetActive(true);
                }
                if (fragmentIcon != null)
                {
                    fragmentIcon.SetActive(false);
                }
                icon.gameObject.SetActive(false);
                texIcon.gameObject.SetActive(true);
                texIcon.spriteName = vo.mItemInfo.iconName;
                vo.quality = 0;
                show_frame = true;
                name_color = Utils.getQualityColor(vo.quality);
                break;

            case DropItemVO.DropType.ALLIANCE_CONTRIBUTION:
                if (commonIcon != null)
                {
                    commonIcon.SetActive(true);
                }
                if (fragmentIcon != null)
                {
                    fragmentIcon.SetActive(false);
                }
                icon.gameObject.SetActive(false);
                texIcon.gameObject.SetActive(true);
                texIcon.spriteName = vo.mItemInfo.iconName;
                vo.quality = 0;
                show_frame = true;
                name_color = Utils.getQualityColor(vo.quality);
                break;

            case DropItemVO.DropType.ARENA_SCORE:
                if (commonIcon != null)
                {
                    commonIcon.SetActive(true);
                }
                if (fragmentIcon != null)
                {
                    fragmentIcon.SetActive(false);
                }
                icon.gameObject.SetActive(false);
                texIcon.gameObject.SetActive(true);
                texIcon.spriteName = vo.mItemInfo.iconName;
                vo.quality = 0;
                show_frame = true;
                name_color = Utils.getQualityColor(vo.quality);
                break;

            case DropItemVO.DropType.EQUIPMENT:
                if (commonIcon != null)
                {
                    commonIcon.SetActive(true);
                }
                if (fragmentIcon != null)
                {
                    fragmentIcon.SetActive(false);
                }
                icon.atlas = equipmentAtlas;
                icon.gameObject.SetActive(true);
                equipment_list equip = vo.mEquipmentInfo.mEquipment;
                // The equipment sprite is picked from both the equipment's quality and its slot.
                icon.spriteName = EquipmentProxy.GetEquipmentIconName(equip.equipment_quality, (EquipmentPostion)equip.equipment_part);
                texIcon.gameObject.SetActive(false);
                show_frame = true;
                name_color = Utils.getQualityColor(vo.quality);
                break;

            case DropItemVO.DropType.EQUIPMENT_FRAGMENT:
                if (commonIcon != null)
                {
                    commonIcon.SetActive(false);
                }
                if (fragmentIcon != null)
                {
                    fragmentIcon.SetActive(true);
                    Transform frbg_obj = fragmentIcon.transform.FindChild("rbg");
                    if (frbg_obj != null)
                    {
                        frbg_obj.gameObject.SetActive(false);
                    }
                }
                sprFragment.atlas = equipmentAtlas;
                // The fragment icon depends only on the equipment slot. Quality shows only through
                // the tint of sprQualityFrame.
                sprFragment.spriteName = EquipmentProxy.GetEquipmentFragmentIconName((EquipmentPostion)vo.mEquipmentInfo.mEquipment.equipment_part);
                if (sprFragment != null) {
                    sprFragment.gameObject.SetActive(true);
                }
                sprQualityFrame.color = Utils.getQualityColor(vo.quality);
                show_frame = true;
                name_color = Utils.getQualityColor(vo.quality);
                frame_effect = false;
                break;
        }
        // Computed after the switch, so it sees the quality as the switch left it, including any
        // reset to 0.
        Color frameColor = Utils.getQualityColor(vo.quality);
        UILabel.NumShowType numType = UILabel.NumShowType.Short;

        // Gold overrides the quality colour with a fixed gold frame colour and shows the full
        // number instead of the short form.
        if (vo.itemType == ItemType.ITEM_GOLD)
        {
            frameColor = Utils.kGoldFrameColor;
            numType = UILabel.NumShowType.Full;
        }
        // A glow appears only for quality 3 and above, or for gold. For example, a quality 3 ITEM
        // gets the common effect tinted with the quality-3 colour, and a quality 3 FRAGMENT gets
        // the fragment effect instead.
        if (vo.quality > 2 || vo.itemType == ItemType.ITEM_GOLD)
        {
            if (frame_effect)
            {
                if (obj_effect_fragment) Utils.SetActive(obj_effect_fragment, false);
                if (!obj_effect_common)
                {
                    // The first time it is needed, the template is copied and parented under this
                    // item at local origin and unit scale. Later calls only reactivate it and
                    // recolour it.
                    obj_effect_common = (GameObject)GameObject.Instantiate(common_effect_temp);
                    Utils.AddChild(gameObject, obj_effect_common, true, true);
                    obj_effect_common.transform.localPosition = Vector3.zero;
                    obj_effect_common.transform.localScale = Vector3.one;
                }
                Utils.SetActive(obj_effect_common, true);
                SetEffectColor(obj_effect_common, frameColor);
            }
            else
            {
                if (obj_effect_common) Utils.SetActive(obj_effect_common, false);
                if (!obj_effect_fragment)
                {
                    obj_effect_fragment = (GameObject)GameObject.Instantiate(fragment_effect_temp);
                    Utils.AddChild(gameObject, obj_effect_fragment, true, true);
                    obj_effect_fragment.transform.localPosition = Vector3.zero;
                    obj_effect_fragment.transform.localScale = Vector3.one;
                }
                Utils.SetActive(obj_effect_fragment, true);
                SetEffectColor(obj_effect_fragment, frameColor);
            }
        }
        else
        {
            // Quality 2 or below, and not gold: whichever effects exist are hidden, so a reused
            // item does not keep the glow from earlier data.
            if (obj_effect_common) Utils.SetActive(obj_effect_common, false);
            if (obj_effect_fragment) Utils.SetActive(obj_effect_fragment, false);
        }

        frame.color = frameColor;
        frame.gameObject.SetActive(show_frame);
        // Runs before the count step below, so the count text and visibility set there win over
        // anything UpdateStyle wrote to the same labels.
        UpdateStyle();

        string countStr = string.Empty;
        // A positive count gets an "x" prefix, except for resources. For example, an ITEM with
        // count 5 becomes "x" plus the short form of "5". A count of zero or below gets no prefix
        // and is forced to the loss colour, so 0 is shown as "0" in that colour.
        if (vo.count > 0)
        {
            countStr = (vo.mDropType == DropItemVO.DropType.RESOURCE ? string.Empty : "x") + UILabel.FormateNumberText(vo.count.ToString(), numType);
        }
        else
        {
            countStr = UILabel.FormateNumberText(vo.count.ToString(), numType);
            count_color = countResLoseCol;
        }

        if (vo.isShowCount)
        {
            switch (vo.style)
            {
                // The below-icon and lucky-draw styles share the count label. The side styles
                // share lblCountBesides.
                case DropItemVO.DropStyle.CountBelowIcon:
                case DropItemVO.DropStyle.LuckyDraw:
                    count.text = countStr;
                    count.color = count_color;
                    Utils.SetActive(count.gameObject, true);
                    break;
                case DropItemVO.DropStyle.CountBesidesIcon:
                case DropItemVO.DropStyle.CountBesidesIconNoScale:
                case DropItemVO.DropStyle.SmallIconWithCountAtRight:
                    lblCountBesides.text = countStr;
                    lblCountBesides.color = count_color;
                    Utils.SetActive(lblCountBesides.gameObject, true);
                    break;
                // This style is not handled in UpdateStyle. Its whole layout is set here: the
                // lucky-draw block is shown, and the other count labels are hidden.
                case DropItemVO.DropStyle.CountRightBottom:
                    lblCount_luckyDraw.text = countStr;
                    luckyDraw.SetActive(true);
                    lblCount_luckyDraw.gameObject.SetActive(true);
                    Utils.SetActive(count.gameObject, false);
                    Utils.SetActive(lblCountBesides.gameObject, false);
                    lblCount_cost.gameObject.SetActive(false);
                    break;
                // Styles without a count label of their own, such as Cost and NoCount, hide both
                // count labels even when isShowCount is set.
                default:
                    if (count != null)
                    {
                        Utils.SetActive(count.gameObject, false);
                    }
                    if (lblCountBesides != null)
                    {
                        Utils.SetActive(lblCountBesides.gameObject, false);
                    }
                    break;
            }
        }
        else
        {
            if (count != null)
            {
                Utils.SetActive(count.gameObject, false);
            }
            if (lblCountBesides != null)
            {
                Utils.SetActive(lblCountBesides.gameObject, false);
            }
        }
        // Shows owned against required. For example, owning 3 of a cost of 5 gives "3/5", coloured
        // by getItemCountColor(false) because 3 < 5.
        if (lblCount_cost != null && vo.style == DropItemVO.DropStyle.Cost)
        {
            lblCount_cost.text = vo.GetOwnCount() + "/" + vo.count;
            lblCount_cost.color = Utils.getItemCountColor(vo.GetOwnCount()>=vo.count);
        }
        if (lblName != null)
        {
            lblName.text = vo.name;
            // The name label is recoloured only when the switch chose a colour.
            if (name_color != Color.clear)
            {
                lblName.color = name_color;
            }
            // The name is shown only when it is non-empty and isShowName is set.
            Utils.SetActive(lblName.gameObject, !string.IsNullOrEmpty(vo.name) && vo.isShowName);
        }

        if (gridLabel != null) {
            // Runs after the labels are turned on or off, so the grid lays out the new set of
            // labels.
            gridLabel.Reposition();
        }
        // SetData also activates the item, so a pooled, hidden instance appears once it has data.
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Has a GameObject parameter so it can serve as a click handler, but it ignores that
    /// parameter. It opens the general detail dialog for the stored entry's general, so SetData
    /// must already have stored a GENERAL entry.
    /// </summary>
    public void ShowGeneralDetail(GameObject go) {
        App.GUIMgr.OpenDialog(GUIDialogId.GeneralDetail, GeneralProxy.CreateOriginalGeneral(_vo.mGeneralInfo.name), null, null, GUIMgr.GUIDialogWaitOption.Inherited);
    }

    /// <summary>
    /// Every mesh under the effect object gets the same colour on every vertex, so the whole effect
    /// is tinted one colour. Reading MeshFilter.mesh gives each filter its own mesh instance, so
    /// recolouring one item does not recolour others that use the same prefab.
    /// </summary>
    private void SetEffectColor(GameObject obj_effect, Color quality_color)
    {
        MeshFilter[] mfsEffect = obj_effect.transform.GetComponentsInChildren<MeshFilter>();
        for (int i = 0; i < mfsEffect.Length; i++)
        {
            Mesh m1 = mfsEffect[i].mesh;
            List<Color> cols = new List<Color>();
            for (int j = 0; j < m1.vertexCount; j++)
            {
                cols.Add(quality_color);
            }
            m1.colors = cols.ToArray();
        }
    }


    /// <summary>
    /// Arranges the auxiliary labels and the scale for _vo.style. SetData sets _vo and is_item_info
    /// just before calling this, so it must not run earlier. Styles with no case here, such as
    /// CountRightBottom, leave the parts as they were.
    /// </summary>
    private void UpdateStyle()
    {
        if (is_item_info)
        {
            lblCount_cost.gameObject.SetActive(false);
            lblCountBesides.gameObject.SetActive(false);
            gridLabel.gameObject.SetActive(false);
            luckyDraw.SetActive(false);
            return;
        }

        switch (_vo.style)
        {
            case DropItemVO.DropStyle.CountBelowIcon:
                lblCount_cost.gameObject.SetActive(false);
                lblCountBesides.gameObject.SetActive(false);
                gridLabel.gameObject.SetActive(true);
                luckyDraw.SetActive(false);
                break;
            case DropItemVO.DropStyle.Cost:
                // Cost and CountBesidesIcon shrink the whole item to 0.58, and
                // CountBesidesIconNoScale uses 0.86. Other styles leave whatever scale the item
                // already has.
                this.transform.localScale = new Vector3(0.58f, 0.58f, 0.58f);
                lblCount_cost.gameObject.SetActive(true);
                lblCountBesides.gameObject.SetActive(false);
                gridLabel.gameObject.SetActive(false);
                luckyDraw.SetActive(false);
                break;
            case DropItemVO.DropStyle.CountBesidesIcon:
                this.transform.localScale = new Vector3(0.58f, 0.58f, 0.58f);
                lblCount_cost.gameObject.SetActive(false);
                lblCountBesides.gameObject.SetActive(true);
                gridLabel.gameObject.SetActive(false);
                luckyDraw.SetActive(false);
                break;
            case DropItemVO.DropStyle.CountBesidesIconNoScale:
                this.transform.localScale = new Vector3(0.86f, 0.86f, 0.86f);
                lblCount_cost.gameObject.SetActive(false);
                lblCountBesides.gameObject.SetActive(true);
                gridLabel.gameObject.SetActive(false);
                luckyDraw.SetActive(false);
                break;
            case DropItemVO.DropStyle.LuckyDraw:
                luckyDraw.SetActive(false);
                lblCount_cost.gameObject.SetActive(false);
                lblCountBesides.gameObject.SetActive(false);
                gridLabel.gameObject.SetActive(true);
                // The count label is turned on first and then hidden again for generals. The "x"
                // text written here is replaced or hidden by SetData's count step, which runs
                // later.
                count.gameObject.SetActive(true);
                lblName.gameObject.SetActive(_vo.isShowName);
                lblCount_luckyDraw.gameObject.SetActive(_vo.isShowCount);
                if (_vo.mDropType == DropItemVO.DropType.GENERAL)
                {
                    count.gameObject.SetActive(false);
                }
                count.text = "x" + _vo.count;
                break;
            case DropItemVO.DropStyle.NoCount:
                lblCount_cost.gameObject.SetActive(false);
                lblCountBesides.gameObject.SetActive(false);
                gridLabel.gameObject.SetActive(false);
                luckyDraw.SetActive(false);
                break;
            case DropItemVO.DropStyle.SmallIconWithCountAtRight:
                lblCount_cost.gameObject.SetActive(false);
                lblCountBesides.gameObject.SetActive(true);
                // The side label is doubled in size, which makes up for the small icon in this
                // style. The scale stays on the label after reuse.
                lblCountBesides.gameObject.transform.localScale = new Vector3(2,2,2);
                gridLabel.gameObject.SetActive(false);
                luckyDraw.SetActive(false);
                break;
        }
    }

    public bool showItemToaster
    {
        get { return _showItemToaster; }
        set { _showItemToaster = (bool)value; }
    }

    /// <summary>
    /// Coroutine that waits one frame at a time while the widget is fully transparent. Once alpha
    /// is non-zero, it shows the common or fragment effect. Both the widget and the chosen effect
    /// object must already exist.
    /// </summary>
    private IEnumerator WaitUntilItemShow(bool isCommonType)
    {
        while (widget.alpha == 0)
        {
            yield return null;
        }
        if (isCommonType)
        {
            Utils.SetActive(obj_effect_common, true);
        }
        else
        {
            Utils.SetActive(obj_effect_fragment, true);
        }

    }

    /// <summary>
    /// Invoked as an NGUI click message. If no entry has been set, it logs the object's hierarchy
    /// path and stops.
    /// </summary>
    private void OnClick()
    {

        if (showItemToaster)
        {
            if (_vo == null)
            {
                if (transform.parent != null)
                {
                    PrintParentName(transform.parent, true);
                }
                return;
            }

            // For a general, the general detail dialog is opened again with the new general. If
            // that dialog is already open, it is first closed, and the reopen waits only for the
            // animation lock. Otherwise the dialog opens with the inherited wait option.
            if (_vo.mDropType == DropItemVO.DropType.GENERAL && !string.IsNullOrEmpty(_vo.mGeneralInfo.name))
            {
                GUIMgr.GUIDialogItem dialog = App.GUIMgr.GetDialog(GUIDialogId.GeneralDetail);
                if (dialog != null)
                {
                    App.GUIMgr.CloseDialog(GUIDialogId.GeneralDetail, null, GUIMgr.GUIDialogWaitOption.IfFailIgnore);
                    App.GUIMgr.OpenDialog(GUIDialogId.GeneralDetail, GeneralProxy.CreateOriginalGeneral(_vo.mGeneralInfo.name),null,null,GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
                }
                else
                {
                    App.GUIMgr.OpenDialog(GUIDialogId.GeneralDetail, GeneralProxy.CreateOriginalGeneral(_vo.mGeneralInfo.name),null,null,GUIMgr.GUIDialogWaitOption.Inherited);
                }
            }
            else if ((_vo.mDropType == DropItemVO.DropType.FRAGMENT && !string.IsNullOrEmpty(_vo.mGeneralInfo.name)) ||
                (_vo.mDropType == DropItemVO.DropType.ITEM && !string.IsNullOrEmpty(_vo.mItemInfo.itemName)) ||
                _vo.mDropType == DropItemVO.DropType.EQUIPMENT ||
                _vo.mDropType == DropItemVO.DropType.EQUIPMENT_FRAGMENT ||
                (_vo.mDropType == DropItemVO.DropType.RESOURCE && !string.IsNullOrEmpty(_vo.mItemInfo.itemName))
                )
            {
                // The item info dialog gets the value object itself. Drop types not listed here,
                // such as GENERAL_EXP or VIP_EXP, open nothing.
                App.GUIMgr.OpenDialog(GUIDialogId.ItemInfo, _vo,null,null,GUIMgr.GUIDialogWaitOption.Inherited);
            }

        }

    }

    /// <summary>
    /// Builds the path by recursion, adding each ancestor's name in front. For example, an item
    /// "Item" under "Grid" under root "Panel" gives "Grid/Item", then "Panel/Grid/Item", then
    /// "/Panel/Grid/Item", and that final string is logged as an error.
    /// </summary>
    private void PrintParentName(Transform parent, bool resetStr = false)
    {
        if (resetStr)
        {
            parentName = transform.name;
        }

        if (parent != null)
        {
            parentName = parent.name + "/" + parentName;
            PrintParentName(parent.parent, false);
        }
        else
        {
            parentName = "/" + parentName;
            DebugLogger.LogError(parentName, DebuggerType.Common);
        }
    }


}
