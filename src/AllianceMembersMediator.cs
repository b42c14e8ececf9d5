/*
 * Runs the paged alliance member list in the alliance panel. Scrolling requests the next page, and
 * each reply is merged with the members already received. Turning the members display on, or a
 * refresh event, restarts the list from page 1. Clicking yourself opens your own player info;
 * clicking anyone else opens the player operation dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllianceMembersMediator : ShowHideMediator<AllianceMembersView>
{
    Dictionary<string, proto_structs.AllianceMember> mDataDic = new Dictionary<string, proto_structs.AllianceMember>();
    List<proto_structs.AllianceMember> mDataList = new List<proto_structs.AllianceMember>();
    /// <summary>
    /// The page of the last reply. Requests ask for the page after it, so after ClearData sets it
    /// to 0 the next request is for page 1.
    /// </summary>
    uint mLastPage = 1;
    bool mIsShowMembers;
    bool mIsFirstShow;

    public override void OnRegister()
    {
        base.OnRegister();
        View.memberListView.Init();
        View.memberListView.hdlRequestData = onRequestMembers;
        View.memberListView.hdlMemberClicked = onMemberClicked;

        View.hdlOnMembersShowChange = onShowMembers;

        AddListener(EventId.AllianceMemberReceived, onMembersReceived);
        AddListener(EventId.AllianceRefreshMemberList, onRecevieResreshMemberList);
        AddListener(EventId.PlayerUpdate, onPlayerInfoUpdate);

        mIsFirstShow = true;
    }

    public override void OnHide()
    {
        base.OnHide();   
    }

    public override void OnShow()
    {
        base.OnShow();
        // The members view is shown on the first show after registration, and again after the
        // alliance is lost. Otherwise it is shown only while the members display was left on.
        if (mIsFirstShow || mIsShowMembers)
        {
            View.ShowMembersView();
            mIsFirstShow = false;
        }
    }

    void onRequestMembers()
    {
        App.ProxyMgr.AllianceProxy.GetAllianceMemberList(mLastPage + 1);
    }

    void onShowMembers(bool isShow)
    {
        mIsShowMembers = isShow;
        if (!mIsShowMembers)
        {
            return;
        }
        refreshMembersToTop();
    }

    void onMemberClicked(string playerId)
    {
        if (playerId == App.ProxyMgr.PlayerProxy.playerId)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.PlayerInfo, playerId, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
        }
        else
        {
            App.GUIMgr.OpenDialog(GUIDialogId.PlayerOperate, playerId, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
        }   
    }

    private void onRecevieResreshMemberList(object param)
    {
        refreshMembersToTop();
    }

    private void onPlayerInfoUpdate(object param)
    {
        if (!App.ProxyMgr.AllianceProxy.HasAlliance())
        {
            ClearData();
            mIsFirstShow = true;
        }
    }

    void refreshMembersToTop()
    {
        ClearData();
        onRequestMembers();
    }

    private void ClearData()
    {
        // With Unity's overloaded equality, a destroyed component compares equal to null, so
        // nothing is cleared then.
        if (this == null) return;
        View.memberListView.ClearData();
        mLastPage = 0;
        mDataDic.Clear();
        mDataList.Clear();
    }

    private void onMembersReceived(object param)
    {
        proto_structs.RpAllianceMemberList rp = param as proto_structs.RpAllianceMemberList;
        mLastPage = rp.page;
        for (int i = 0; i < rp.memberList.Count; ++i)
        {
            proto_structs.AllianceMember member = rp.memberList[i];
            // Members are merged by player id, so an entry repeated across pages is replaced and
            // the list is rebuilt from all merged members.
            mDataDic[member.playerId] = member;
        }
        mDataList = new List<proto_structs.AllianceMember>(mDataDic.Values);
        View.memberListView.SetData(mDataList);
    }
}
