/*
 * Fills one artillery-report row describing the defender that was hit. `SetData` picks one of
 * three layouts from `typ` (player castle, alliance building, capital-war building) and shows only
 * that layout's icon. It fills the name and bottom labels and shows the city-defense bar only for
 * castles. It then shows the defender's coordinates in a coordinate widget. That widget is cloned
 * from the supplied model on the first call, and later calls on the same row reuse it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

public class ArtilleryDefenderItem : MonoBehaviour
{
    public LoadTexture txtBuildingIcon;
    public LoadTexture txtAllianceBuildingIcon;
    public LoadTexture txtCapitalBuildingIcon;
    public UILabel lblName;
    public UILabel lblBottomInfo;
    public GameObject PlayerCoordAnchor;
    public BattleReportCityDefense cityDefense;
    /// <summary>
    /// Prefab the coordinate widget is cloned from; `SetData` stores it before `CreateCoord` can
    /// run.
    /// </summary>
    private GameObject battleCoordModel;
    /// <summary>
    /// Coordinate widget created on the first `SetData` and reused afterwards, so one row never
    /// holds more than one.
    /// </summary>
    BattleReportCoord _AttackerBattleCoord = null;
    

    public void SetData(GameObject battleCoordModel,ArtilleryAttackContent _artilleryAttackContent){
        this.battleCoordModel = battleCoordModel;

        // A `typ` other than 0, 1 or 2 matches no branch, so icons, name and bottom labels keep
        // whatever an earlier call set; only the coordinate below is updated.
        if (_artilleryAttackContent.typ == 0){ // 主城
            Utils.SetActive(txtBuildingIcon.gameObject, true);
            Utils.SetActive(txtAllianceBuildingIcon.gameObject, false);
            Utils.SetActive(txtCapitalBuildingIcon.gameObject, false);

            txtBuildingIcon.spriteName = "tex_map_castle_lv1_w";
            // The defender's name is followed directly by the localized castle suffix, with no
            // separator added here.
            lblName.text = _artilleryAttackContent.artilleryACityCnt.defPlayer.playerName + DI18n.T("common.player_castle");
            lblBottomInfo.text = string.Empty;

            Utils.SetActive(cityDefense.gameObject, true);
            // All three defense values are cast to int before display; the attack amount becomes
            // the "cut" line of the bar.
            cityDefense.SetData(
                (int)_artilleryAttackContent.artilleryACityCnt.curCityDefence,
                (int)_artilleryAttackContent.artilleryACityCnt.maxCityDefence,
                (int)_artilleryAttackContent.artilleryACityCnt.attackCityDefence);
        }else if(_artilleryAttackContent.typ == 1){ // 联盟建筑
            Utils.SetActive(txtBuildingIcon.gameObject, false);
            Utils.SetActive(txtAllianceBuildingIcon.gameObject, true);
            Utils.SetActive(txtCapitalBuildingIcon.gameObject, false);

            // The icon comes from the territory target type, and the name is the alliance tag
            // joined directly to the target name.
            txtAllianceBuildingIcon.spriteName = AllianceTerritoryProxy.GetAllianceBuildingIconName( _artilleryAttackContent.aaAllianceTerritoryCnt.tagetType);           
            lblName.text = _artilleryAttackContent.aaAllianceTerritoryCnt.allianceTag + _artilleryAttackContent.aaAllianceTerritoryCnt.tagetName;
            Utils.SetActive(cityDefense.gameObject, false);
            var parms = new Dictionary<string, object>();
            parms.Add("beat_hp",_artilleryAttackContent.aaAllianceTerritoryCnt.attackCityDefence);
            parms.Add("remain_hp", _artilleryAttackContent.aaAllianceTerritoryCnt.curCityDefence);
            // The bottom line shows damage dealt and remaining durability through the `beat_hp`
            // and `remain_hp` placeholders of the localized template.
            lblBottomInfo.text = DI18n.T("report.attack_endure.tip",parms);
        }else if(_artilleryAttackContent.typ == 2){ // 国战建筑
            Utils.SetActive(txtBuildingIcon.gameObject, false);
            Utils.SetActive(txtAllianceBuildingIcon.gameObject, false);
            Utils.SetActive(txtCapitalBuildingIcon.gameObject, true);

            // A building id `typ` of 0 means the capital; any other value is treated as a
            // fortress, whose name key is built from the id, e.g. id 3 gives
            // "capital_war.fortress_3.name".
            if (_artilleryAttackContent.capitalBuildingCnt.buildingId.typ == 0){
                txtCapitalBuildingIcon.spriteName = "capital_icon";
                lblName.text = DI18n.T("capital_war.capital.name");
            }else{
                txtCapitalBuildingIcon.spriteName = "fortress_icon";
                lblName.text = DI18n.T("capital_war.fortress_"+_artilleryAttackContent.capitalBuildingCnt.buildingId.id.ToString()+".name");
            }
            Utils.SetActive(cityDefense.gameObject, false);
            lblBottomInfo.text = string.Empty;
        }
        
        // Defender coordinates are truncated to int before display.
        Coord coord = new Coord((int)_artilleryAttackContent.defenderX, (int)_artilleryAttackContent.defenderY);
        if (_AttackerBattleCoord == null) {
            _AttackerBattleCoord = CreateCoord();
            Utils.AddChildAndReset(PlayerCoordAnchor, _AttackerBattleCoord.gameObject);
        }
        _AttackerBattleCoord.SetData(coord);
        // Passing false selects the smaller font size.
        _AttackerBattleCoord.SetFontSize(false);
    }

    /// <summary>
    /// Clones the coordinate prefab, activates it, and sets a click action. If the console menu is
    /// not folded, the action calls its expand-click handler, then closes all dialogs, restores the
    /// main chrome and moves the map to the clicked coordinate.
    /// </summary>
    BattleReportCoord CreateCoord()
    {
        GameObject coordObj = UnityEngine.Object.Instantiate(this.battleCoordModel) as GameObject;
        coordObj.SetActive(true);
        BattleReportCoord battleReportCoord = coordObj.GetComponent<BattleReportCoord>();
        battleReportCoord.onClickHandler = c =>
        {
            if (!App.GUIMgr.MainChrome.consoleMenu.Folded)
                App.GUIMgr.MainChrome.consoleMenu.OnExpandClick();
            App.GUIMgr.CloseAllDialogs();
            App.GUIMgr.MainChrome.ResumeFromHide();
            App.ProxyMgr.MapProxy.MoveTo(c);
        };
        return battleReportCoord;
    }
}
