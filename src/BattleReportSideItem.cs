/*
 * Lays out one side of a battle report and fills it with that side's unit groups. Init must run
 * first, because it captures the content anchor's two horizontal factors, which SetData later
 * swaps. SetData mirrors the anchors by side, builds five group rows and ten team slots the first
 * time, then fills them from the side's original infos, hurt infos and detail dictionary.
 * isShowDetail chooses which of the two views is visible. While pressed, each of the four column
 * titles shows a fading tooltip.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class BattleReportSideItem : MonoBehaviour {
    public Color colCoord;
    public GUIAnchor critAnchor;
    public GUIAnchor missAnchor;
    public GUIAnchor damageAnchor;
    public GUIAnchor hurtAnchor;

    public GameObject titleObjCrit;
    public GameObject titleObjMiss;
    public GameObject titleObjDamage;
    public GameObject titleObjHurt;

    public Vector2 critRightAnchorPos;
    public Vector2 critLeftAnchorPos;
    public Vector2 missRightAnchorPos;
    public Vector2 missLeftAnchorPos;
    public Vector2 damageRightAnchorPos;
    public Vector2 damageLeftAnchorPos;
    public Vector2 hurtRightPos;
    public Vector2 hurtLeftAnchorPos;

    public GUIAnchor anchContent;

    public GameObject items;
    public GameObject detailInfo;
    public GameObject teamInfo;
    public GUIAnchor titleInfoGroupAchor;
    public UISprite sprGeneralsBg;

    public int groupItemInterval = 15;
    public int teamItemInterval = 10;

    public Color leftBgColor;
    public Color rightBgColor;

    public UIPanel tiltlTipKeyPnl;
    public UILabel lbTitleTip;
    public UISprite sprTitleTipBg;
    public Transform titlTipTran;

    public GameObject groupItemTemplate;
    public GameObject unitTeamInfoItem;

    private float contentLeftH;
    private float contentRightH;

    private List<BattleReportUnitTeamItem> unitTeams;
    private Dictionary<int, int> teamIndexDic;

    private BattleReportSideInfo msideInfo;

    public bool isShowDetail;

    //加入点击事件
    private string mPlayerId;
    public Action<String> hdlPlayerClicked;

    public void Init() {
        // These are the prefab's factors; calling Init again after a defender SetData would
        // capture the swapped values.
        contentLeftH = anchContent.hScalableFactor0;
        contentRightH = anchContent.hScalableFactor1;

        SetTitleTip();
    }

    private void SetTitleTip() {
        UIEventListener.Get(titleObjCrit).parameter = "dialog.num_of_crit";
        UIEventListener.Get(titleObjCrit).onPress = OnPressTip;

        UIEventListener.Get(titleObjMiss).parameter = "dialog.num_of_dodge";
        UIEventListener.Get(titleObjMiss).onPress = OnPressTip;

        UIEventListener.Get(titleObjDamage).parameter = "common.damage.name";
        UIEventListener.Get(titleObjDamage).onPress = OnPressTip;

        UIEventListener.Get(titleObjHurt).parameter = "common.hurt.name";
        UIEventListener.Get(titleObjHurt).onPress = OnPressTip;
    }

    public void ResetPanelSortOrder() {
    }

    public void SetData(BattleReportSideInfo sideInfo, GameObject coordModel, bool isAttack, bool isCommonReport, bool isMe) {
        mPlayerId = sideInfo.playerId;
        msideInfo = sideInfo;

        // Attack uses anchor type 7 with the Right position variants, and the other side uses type
        // 1 with the Left ones; all four anchors follow this rule.
        critAnchor.anchorType = (GUIAnchor.AnchorType)(isAttack ? 7 : 1);
        critAnchor.attachmentAnchorType = (GUIAnchor.AnchorType)(isAttack ? 7 : 1);
        critAnchor.Position = isAttack ? critRightAnchorPos : critLeftAnchorPos;

        missAnchor.anchorType = (GUIAnchor.AnchorType)(isAttack ? 7 : 1);
        missAnchor.attachmentAnchorType = (GUIAnchor.AnchorType)(isAttack ? 7 : 1);
        missAnchor.Position = isAttack ? missRightAnchorPos : missLeftAnchorPos;

        damageAnchor.anchorType = (GUIAnchor.AnchorType)(isAttack ? 7 : 1);
        damageAnchor.attachmentAnchorType = (GUIAnchor.AnchorType)(isAttack ? 7 : 1);
        damageAnchor.Position = isAttack ? damageRightAnchorPos : damageLeftAnchorPos;

        hurtAnchor.anchorType = (GUIAnchor.AnchorType)(isAttack ? 7 : 1);
        hurtAnchor.attachmentAnchorType = (GUIAnchor.AnchorType)(isAttack ? 7 : 1);
        hurtAnchor.Position = isAttack ? hurtRightPos : hurtLeftAnchorPos;

        critAnchor.SetDirty();
        missAnchor.SetDirty();
        damageAnchor.SetDirty();
        hurtAnchor.SetDirty();

        // Attack keeps the captured factors; defense swaps them, mirroring the content area.
        anchContent.hScalableFactor0 = isAttack ? contentLeftH : contentRightH;
        anchContent.hScalableFactor1 = isAttack ? contentRightH : contentLeftH;
        anchContent.SetDirty();

        sprGeneralsBg.color = isAttack ? leftBgColor : rightBgColor;

        int maxItemCount = 5;
        List<proto_structs.UnitGroupInfo> _origroups = new List<proto_structs.UnitGroupInfo>();
        List<proto_structs.UnitGroupInfo> _huitroups = new List<proto_structs.UnitGroupInfo>();
        _origroups.AddRange(sideInfo.orgInfos);
        _huitroups.AddRange(sideInfo.hurtInfos);

        // Rows are built only when items has no children, and are reused after that. Each row sits
        // one height plus groupItemInterval below the previous one: with height 80 and interval
        // 15, y is 0, -95, -190, -285, -380.
        if (items.transform.childCount == 0) {
            int posY = 0;
            for (int i = 0; i < maxItemCount; i++) {
                GameObject gora = GameObject.Instantiate<GameObject>(groupItemTemplate);
                gora.SetActive(true);

                Utils.AddChildAndReset(items, gora, true, true);


                GUIAnchor aciname = gora.GetComponent<GUIAnchor>();
                aciname.Position = new Vector2(aciname.Position.x, posY);
                posY -= (int)(aciname.Height + groupItemInterval);
                aciname.SetDirty();
            }
        }

        // Row i reads orgInfos[i], hurtInfos[i] and detailInfoDic at that group's pos, so
        // hurtInfos must be at least as long as orgInfos and the dictionary must hold each pos.
        // Rows past the group count get nulls, and groups past the fifth are not shown.
        int _totalIndex = sideInfo.orgInfos.Count;
        for (int index = 0, max = maxItemCount; index < max; index++) {
            proto_structs.UnitGroupInfo ug = null;
            proto_structs.UnitGroupInfo gi = null;
            proto_structs.UnitStatics us = null;
            if (index < _totalIndex) {
                ug = sideInfo.orgInfos[index];
                gi = sideInfo.hurtInfos[index];
                us = sideInfo.detailInfoDic[ug.pos];
            }
            // Child index equals row index, so items must hold only the five rows, in creation
            // order.
            UnitGroupItem itm = items.transform.GetChild(index).GetComponent<UnitGroupItem>();

            // The boss id is set or cleared on every row before SetData, so a reused row never
            // keeps an id from an earlier report.
            if (sideInfo.isAllianceBoss) {
                itm.allianceBossId = sideInfo.allianceBossId;
            }
            else {
                itm.allianceBossId = null;
            }

            itm.SetData(ug, gi, us, isAttack, isMe);
        }

        SetTeamInfo(isAttack, isMe);

        detailInfo.SetActive(isShowDetail);
        teamInfo.SetActive(!isShowDetail);
    }

    private string GetAllianceBuildIcoName(string buildingType) {
        if (buildingType.Equals("flag")) {
            return "icon_flag";
        } else if (buildingType.Equals("main_hall")) {
            return "icon_building";
        }
        return string.Empty;
    }

    private int SortGroupInfo(proto_structs.UnitGroupInfo x, proto_structs.UnitGroupInfo y) {
        return 0;
    }

    private void SetTeamInfo(bool isAttack, bool isMe) {
        // Ten slots in columns of five give maxVertical 2; the remainder check would add one
        // column for a total not divisible by five.
        int totalItemCount = 10;
        int maxLine = 5; //横排
        int maxVertical = totalItemCount / maxLine;
        List<int> lockSquad = App.ProxyMgr.MarchTeamProxy.GetLockedSquadPosition();
        // Slots are built and placed only on the first call, so the isAttack of that call fixes
        // the column order.
        if (teamInfo.transform.childCount == 0) {
            unitTeams = new List<BattleReportUnitTeamItem>();
            teamIndexDic = new Dictionary<int, int>();
            int m = 0;
            int indexM = 0;
            if (totalItemCount % maxLine > 0)
                maxVertical += 1;

            float iwidth = -1, iheight = -1;
            for (int i = 0; i < totalItemCount; i++) {
                GameObject go = GameObject.Instantiate<GameObject>(unitTeamInfoItem);
                Utils.AddChildAndReset(teamInfo, go, false, true);
                go.SetActive(true);
                // The slot size is read from the first instance and used for all ten.
                if (iwidth < 0 || iheight < 0) {
                    GUIAnchor gu = go.GetComponent<GUIAnchor>();
                    iheight = gu.Size.y;
                    iwidth = gu.Size.x;
                }

                // m is the 1-based column, ceil((i+1)/5): slots 0-4 give 1 and slots 5-9 give 2.
                // Attack reverses the columns and defense keeps them. For slot 7 with width 100
                // and interval 10, attack x is 0 and defense x is 110; y is -2*(height+10).
                m = (i + 1) / maxLine + ((i + 1) % maxLine > 0 ? 1 : 0);
                indexM = isAttack ? maxVertical - m : m - 1;
                float tmpX = indexM * (iwidth + teamItemInterval);
                float tmpY = -(i % maxLine) * (iheight + teamItemInterval);
                go.transform.localPosition = new Vector3(tmpX, tmpY, 0);
                int index = i;
                BattleReportUnitTeamItem unitTeamItem = go.GetComponent<BattleReportUnitTeamItem>();
                // Each position maps to the slot at the same index.
                teamIndexDic.Add(index, i);
                unitTeams.Add(unitTeamItem);

                if (lockSquad.Contains(index)) {
                    go.SetActive(false);
                }
            }
        }

        for (int pos = 0; pos < totalItemCount; pos++) {
            int volIndex = teamIndexDic[pos];
            // Locked positions get only the lock state and no group data.
            if (lockSquad.Contains(pos)) {
                unitTeams[volIndex].SetLock(isAttack);
                continue;
            }
            // Find returns null when no group has this pos, and the slot receives that null.
            proto_structs.UnitGroupInfo oriGi = msideInfo.orgInfos.Find((u) => { return u.pos == pos; });
            var hurtGi = msideInfo.hurtInfos.Find((u) => { return u.pos == pos; });

            if (msideInfo.isAllianceBoss) {
                unitTeams[pos].allianceBossId = msideInfo.allianceBossId;
            }
            else {
                unitTeams[pos].allianceBossId = null;
            }

            unitTeams[volIndex].SetData(oriGi, hurtGi, isAttack, isMe);
        }
    }

    public void RefreshDetailInfo() {
        // Detail and team views are never shown together; isShowDetail picks which one is visible.
        detailInfo.SetActive(isShowDetail);
        teamInfo.SetActive(!isShowDetail);
    }

    public void HideTeamAndGroupInfo() {
        detailInfo.SetActive(false);
        teamInfo.SetActive(false);
    }

    private void OnPlayerClicked(GameObject obj) {
        if (hdlPlayerClicked != null) {
            hdlPlayerClicked(mPlayerId);
        }
    }


    /// <summary>
    /// Each title's i18n key travels in its listener's parameter, set in SetTitleTip; without a
    /// key, the press does nothing.
    /// </summary>
    private void OnPressTip(GameObject obj, bool isPressed) {
        if (isPressed) {
            UIEventListener uie = UIEventListener.Get(obj);
            if (uie == null)
                return;

            string key = uie.parameter as string;
            if (key == null)
                return;

            // Running fades on the panel are killed first, so an earlier fade does not keep
            // running against the new one.
            Go.killAllTweensWithTarget(tiltlTipKeyPnl);

            SetTipText(DI18n.T(key));
            var itemHeight = 100;
            // The tip is placed 100 above and 250 left of the pressed title's local position, then
            // fades to full alpha over 0.4 seconds.
            var posy = obj.transform.localPosition.y + itemHeight;
            var posx = (obj.transform.localPosition.x - 250);
            titlTipTran.localPosition = new Vector3(posx, posy, 0);
            Go.to(tiltlTipKeyPnl as UnityEngine.Object, 0.4f, new GoTweenConfig().floatProp("alpha", 1f));

        } else {
            Go.killAllTweensWithTarget(tiltlTipKeyPnl);
            Go.to(tiltlTipKeyPnl as UnityEngine.Object, 0.4f, new GoTweenConfig().floatProp("alpha", 0f));
        }
    }

    private void SetTipText(string text) {

        if (lbTitleTip != null) {
            lbTitleTip.text = text;

            if (sprTitleTipBg != null) {
                // The background is made 40 taller than the label's height after the new text is
                // set.
                sprTitleTipBg.height = lbTitleTip.height + 40;
            }
        }
    }
}
