/*
 * Displays one member row of a rally: portrait, level, name, march power, and either an "arrived"
 * label or a countdown bar. SetData decides whether to show real identity values or "???"
 * placeholders, based on the member's march status and two visibility flags from the caller. It
 * also shows the check button only on the local player's own row. Init must run first, because it
 * wires the clicks that pass the stored member to CallbackCheck or CallbackDetail. The owning
 * dialog calls UpdateProgress repeatedly after that. Dispose clears the member, so later
 * UpdateProgress calls do nothing.
 */
using UnityEngine;
using System;

public class MassInfoListItem : MonoBehaviour
{
    public Action<proto_structs.MassMarchMember> CallbackCheck;
    public Action<proto_structs.MassMarchMember> CallbackDetail;

    public UISprite spritePortrait;
    public UISprite spritePortraitUnknown;
    public UISprite spriteRealm;
    public UILabel labelLevel;
    public UILabel labelName;
    public UILabel labelPower;
    public UIButton buttonDetail;

    public UILabel labelArrived;
    public UIProgressBar progressRally;
    public UISprite progressForeground;
    public UILabel labelProgress;
    public UIButton buttonCheck;

    private proto_structs.MassMarchMember memberInfo;
    private CityProxy cityProxy;
    private bool showNotMassSimpleInfo;

    public void Init ()
    {
        cityProxy = App.ProxyMgr.CityProxy;

        // DialogMassInfoList
        labelArrived.text = DI18n.T("dialog.mass.arrived");
        // The button text starts empty here; SetData replaces it only when the rally status is
        // Member_March or Member_Wait.
        buttonCheck.GetComponentInChildren<UILabel>().text = string.Empty;
        UIEventListener.Get(buttonCheck.gameObject).onClick    = OnCheckClick;
        UIEventListener.Get(buttonDetail.gameObject).onClick = OnDetailClick;
    }

    public void SetData (proto_structs.MassMarchMember memberInfo, proto_structs.MarchInfo currentMarchInfo, bool showMassSimpleInfo, bool showNotMassSimpleInfo)
    {
        this.memberInfo               = memberInfo;
        this.showNotMassSimpleInfo = showNotMassSimpleInfo;

        // 2 Common
        spriteRealm.spriteName = PlayerInfoProxy.GetCampSmallIcon(memberInfo.playerInfo.rpPlayerInfo.camp);

        var massMarch = memberInfo.marchStatus == proto_structs.MarchStatus.MARCH_STATUS_JOIN_MASS;
        var massWait   = memberInfo.marchStatus == proto_structs.MarchStatus.MARCH_STATUS_WAIT_MASS;

        // A member still marching in is judged by showNotMassSimpleInfo; a member with any other
        // status is judged by showMassSimpleInfo.
        if (massMarch)
        {
            SetInfoData(memberInfo, showNotMassSimpleInfo);
        }
        else
        {
            SetInfoData(memberInfo, showMassSimpleInfo);
        }

        // 3 DialogMassInfoList
        progressRally.gameObject.SetActive(massMarch);
        // Only members still marching in get the countdown bar; every other member shows the
        // "arrived" label in its place.
        labelArrived.gameObject.SetActive(!massMarch);

        var status = MassUtils.GetMassStatus(currentMarchInfo);
        // The button is visible only on the local player's row, and only while the rally status is
        // Member_March or Member_Wait, which are the two cases that get a label below.
        buttonCheck.gameObject.SetActive(MassUtils.MemberIsMe(memberInfo) && (status == MassStatus.Member_March || status == MassStatus.Member_Wait));

        var buttonCheckLabel = buttonCheck.GetComponentInChildren<UILabel>();
        if (status == MassStatus.Member_March)
        {
            buttonCheckLabel.text = DI18n.T("button.enterjump");
        }
        else if (status == MassStatus.Member_Wait)
        {
            buttonCheckLabel.text = DI18n.T("button.recall");
        }
        // rest
        UpdateProgress();
    }

    /// <summary>
    /// When known is false, the portrait is swapped for the unknown sprite and level, name and
    /// power are masked, so no real value from this member is written.
    /// </summary>
    private void SetInfoData(proto_structs.MassMarchMember memberInfo, bool known)
    {
        var playerInfo = memberInfo.playerInfo.rpPlayerInfo;
        
        if (known)
        {
            spritePortrait.gameObject.SetActive(true);
            spritePortraitUnknown.gameObject.SetActive(false);
            spritePortrait.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, playerInfo.playerIcon);
            labelLevel.text = playerInfo.playerLevel.ToString();
            labelName.text = playerInfo.playerName;
            labelPower.text = memberInfo.marchTeam.power.ToString();
        }
        else
        {
            spritePortrait.gameObject.SetActive(false);
            spritePortraitUnknown.gameObject.SetActive(true);
            labelLevel.text = "??";
            labelName.text = "???";
            labelPower.text = "???";
        }
    }

    public void Dispose ()
    {
        memberInfo = null;
        UIEventListener.Get(buttonCheck.gameObject).onClick    = null;
        UIEventListener.Get(buttonDetail.gameObject).onClick = null;
    }

    // 4 ListShow
    public void UpdateProgress ()
    {
        // Only members with JOIN_MASS status have a countdown; for others the label and bar keep
        // whatever they last showed.
        if (memberInfo != null && memberInfo.marchStatus == proto_structs.MarchStatus.MARCH_STATUS_JOIN_MASS)
        {
            ulong remainingTime = MassUtils.GetMarchRemainingTime(memberInfo.jobParams);
            // When showNotMassSimpleInfo is false the time is masked, but the bar below still
            // moves.
            labelProgress.text = showNotMassSimpleInfo ? TimeFormatter.FormatH2M2S2Trim((int) remainingTime) : "??/??";
            // The bar fills with the share of time left, so it empties as the march nears arrival:
            // 30 s left of 120 s gives 0.25.
            progressRally.value = remainingTime * 1f / memberInfo.jobParams.duration;
        }
    }

    // 5 Event
    private void OnCheckClick (GameObject go)
    {
        CallbackCheck(memberInfo);
    }
    private void OnDetailClick(GameObject go)
    {
        CallbackDetail(memberInfo);
    }
}
