/*
 * Displays a world-boss tile: its name, coordinate, icon, hint and the reward items for attacking
 * and for killing it. As an ICityInfoView it returns its serialized template and menu object, and
 * several of its interface members do nothing. Menu entries go to the main chrome's shared city
 * info menu. Its two buttons forward to handler actions that the mediator sets.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class MapBossPVESpaceInfoView : GUIView, ICityInfoView {
    [SerializeField]
    public GameObject menuGo;

    [SerializeField]
    public UILabel spaceName;

    [SerializeField]
    public UILabel coord;

    [SerializeField]
    public CityInfoMenuItem menuItemTemplate;

    [SerializeField]
    public UILabel attackDesc;

    [SerializeField]
    public UILabel killDesc;

    [SerializeField]
    public UISprite spaceIcon;

    [SerializeField]
    public UIGrid attackDrops;

    [SerializeField]
    public UIGrid killDrops;

    [SerializeField]
    public GameObject dropItemTemplate;

    [SerializeField]
    public TooltipBtn tooltip;

    Color _oriColor;

    public Action hdlOnShareCoordClicked;
    public Action hdlBookMarkClick;

    void Start() {
        _oriColor = menuItemTemplate.lblMenu.color;
    }

    public UnityEngine.Object GetMenuItemTemplate() {
        return menuItemTemplate;
    }

    public GameObject GetMenuGo() {
        return menuGo;
    }

    public IEnumerator LoadSubBuildingInfoViewCor() {
        yield break;
    }

    public void AfterOpening(GUIAnchor cityMenuAnchor, int menuCount) {
    }

    public void Init() {

    }

    /// <summary>
    /// Forwards to the main chrome's city info menu, which replaces all of its entries.
    /// </summary>
    public void SetMenuItemInfos(List<CityInfoMenu.CityInfoMenuItemInfo> menuItems) {
        App.GUIMgr.MainChrome.cityInfoMenu.SetAllMenuItemInfos(menuItems);
    }

    public void SetPveData(string c, string name, string icon, List<DropItemVO> attackDropItems, List<DropItemVO> killDropItems) {
        coord.text = c;
        attackDesc.text = DI18n.T("dialog.attack_pve_boss.battle_award");
        killDesc.text = DI18n.T("dialog.attack_pve_boss.kill_award");

        spaceName.text = name;
        tooltip.msg = DI18n.T("hints.pve_boss");
        // The icon field holds a model name, which PveBossProxy turns into a sprite name.
        spaceIcon.spriteName = App.ProxyMgr.PveBossProxy.GetBossIcon(icon);
        foreach(DropItemVO v in attackDropItems) {
            // Adds one child per item, cloned from dropItemTemplate, and fills it through its
            // DropItem component, so the template must have one.
            GameObject go = NGUITools.AddChild(attackDrops.gameObject, dropItemTemplate);
            DropItem item = go.GetComponent<DropItem>();
            item.SetData(v);
        }
        // Asks the NGUI grid to lay out the new children on its next update.
        attackDrops.repositionNow = true;

        foreach(DropItemVO v in killDropItems) {
            GameObject go = NGUITools.AddChild(killDrops.gameObject, dropItemTemplate);
            DropItem item = go.GetComponent<DropItem>();
            item.SetData(v);
        }
        killDrops.repositionNow = true;

        // Marks the anchors dirty after the label texts change, so they are recomputed for the new
        // content.
        coord.GetComponent<GUIAnchor>().SetDirty();
        spaceName.GetComponent<GUIAnchor>().SetDirty();
    }

    public void OnBtnShareCoordClicked() {
        if (hdlOnShareCoordClicked != null) {
            hdlOnShareCoordClicked();
        }
    }

    public void OnBtnBookMarkClicked() {
        if (hdlBookMarkClick != null) {
            hdlBookMarkClick();
        }
    }
}
