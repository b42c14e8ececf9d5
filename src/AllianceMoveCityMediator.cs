/*
 * Lets the player pick an alliance member as a relocation target. It pages through the member
 * list, leaving the player out, and enables the move button only while a member is selected.
 * Confirming passes the chosen player id to the callback given at open and closes the dialog.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AllianceMoveCityMediator : Mediator<AllianceMoveCityDialog>
{
    /// <summary>
    /// Starts at 0, so the first request in OnOpen asks for page 1.
    /// </summary>
    uint mLastPage;
    Dictionary<string, proto_structs.AllianceMember> mDataDic = new Dictionary<string, proto_structs.AllianceMember>();
    List<proto_structs.AllianceMember> mDataList;
    /// <summary>
    /// An empty string means nothing is selected, which disables the move button.
    /// </summary>
    string mSelectPlayerID = string.Empty;
    Coord mSelectPlayerCoord = new Coord();
    System.Action<string> mOnCloseCallback;

    public override void OnRegister()
    {
        base.OnRegister();
        //填充联盟成员数据
        AddListener(EventId.AllianceMemberReceived, OnMemberReceived);
        AddListener(EventId.AllianceRefreshMemberList, OnReceiveRefreshMemberList);
        AddListener(EventId.PlayerUpdate, OnPlayerInfoUpdate);

        View.Init();
        View.ListViewWrapper.DataAssignFunc = OnAssignItem;
        View.ListViewWrapper.DragEndFromBottom = OnRequestMembers;
        View.MoveCityBtnClk = OnMoveCityBtnClicked;
    }

    void OnAssignItem(UnityEngine.GameObject go, object dat)
    {
        AllianceMoveCityMemberItem item = go.GetComponent<AllianceMoveCityMemberItem>();
        proto_structs.AllianceMember memberData = (proto_structs.AllianceMember)dat;
        item.SetData(memberData, mSelectPlayerID);
        item.mOnClickHandle = OnItemClick;
    }

    public override void OnOpen(object param)
    {
        // The parameter must be an Action<string>, because the direct cast throws for any other
        // type. A null parameter is allowed and simply skips the callback.
        mOnCloseCallback = (System.Action<string>)param;
        OnRequestMembers();
        UpdateBasicUI();
    }


    void UpdateBasicUI()
    {
        View.MoveCityBtn.isEnabled = mSelectPlayerID != string.Empty;
    }

    void OnItemClick(proto_structs.AllianceMember memberData)
    {
        // A member with either coordinate above 800 can't be chosen: a toast appears and the
        // selection is cleared. Example: x 801, y 10 is rejected; x 400, y 400 is selected.
        if (memberData.x > 800 || memberData.y > 800)
        {
            App.GUIMgr.ShowTextToaster(DI18n.T("dialog.ally_exile"));
            mSelectPlayerID = string.Empty;
        }
        else
        {
            mSelectPlayerID = memberData.playerId;
            mSelectPlayerCoord = new Coord((int)memberData.x, (int)memberData.y);
        }
        // Items receive the selected id in OnAssignItem, so the grid is reapplied after the
        // selection changes.
        View.ListViewWrapper.ApplyGrid(true);
        UpdateBasicUI();
    }

    void OnMoveCityBtnClicked()
    {
        var onOkClicked = new System.Action(() =>
        {
            if (mOnCloseCallback != null && mSelectPlayerID != string.Empty)
            {
                mOnCloseCallback(mSelectPlayerID);
            }
            View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore);
        });

        string text = DI18n.T("popup.alliance_movecity.confirm");
        MapTileVO tileVO = App.ProxyMgr.MapProxy.GetTile(mSelectPlayerCoord);
        // The confirmation text changes to the protection warning when DefenseRemain is true and
        // the target tile belongs to the neutral camp.
        if (App.ProxyMgr.CityProxy.DefenseRemain() && tileVO.IsSameCamp(proto_structs.CampType.CAMP_TYPE_NEUTRAL))
        {
            text = DI18n.T("popup.protection_will_be_cancelled_when_random_teleport_in_deceleration_area");
        }
        
        App.GUIMgr.OpenDialog(
            GUIDialogId.DoubleConfirm,
            new Tupple<string, System.Action>(
                text,
                onOkClicked
            ),
            null,
            null,
            GUIMgr.GUIDialogWaitOption.Inherited
            );
    }

    void OnRequestMembers()
    {
        App.ProxyMgr.AllianceProxy.GetAllianceMemberList(mLastPage + 1);
    }

    void RefreshMembersToTop()
    {
        ClearData();
        OnRequestMembers();
    }

    private void ClearData()
    {
        View.ListViewWrapper.ClearAll();
        mLastPage = 0;
        mDataDic.Clear();
        if (mDataList != null)
        {
            mDataList.Clear();
        }
    }

    void OnMemberReceived(object param)
    {
        proto_structs.RpAllianceMemberList rp = param as proto_structs.RpAllianceMemberList;
        mLastPage = rp.page;
        for (int i = 0; i < rp.memberList.Count; ++i)
        {
            proto_structs.AllianceMember member = rp.memberList[i];
            // The player's own entry is skipped, and members are merged by player id across pages.
            if (member.playerId != App.ProxyMgr.PlayerProxy.playerId)
            {
                mDataDic[member.playerId] = member;
            }
        }
        mDataList = new List<proto_structs.AllianceMember>(mDataDic.Values);
        // The list wrapper takes an object array, so the members are copied into one.
        proto_structs.AllianceMember[] arr = mDataList.ToArray();
        object[] objs = new object[arr.Length];
        arr.CopyTo(objs, 0);
        View.ListViewWrapper.DataArray = objs;
        UpdateBasicUI();
    }

    void OnReceiveRefreshMemberList(object obj)
    {
        RefreshMembersToTop();
    }

    void OnPlayerInfoUpdate(object obj)
    {
        if (!App.ProxyMgr.AllianceProxy.HasAlliance())
        {
            ClearData();
        }
    }
}
