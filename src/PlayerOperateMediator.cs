/*
 * Drives the dialog of actions the local player can take on another player. OnOpen takes the
 * target id from its parameter and requests that player's simple info. When a PlayerSimpleInfo
 * event arrives for the same id, the mediator keeps the info, builds the action buttons allowed by
 * the local player's camp, capital and alliance standing, and hands them to the view. Each button
 * carries a localization key, a sprite name and a handler. The handlers use the stored info to
 * move the map, open other dialogs, or ask for confirmation before sending a kick, chat ban or
 * deposal request through the proxies.
 */
using System;
using System.Collections.Generic;
using proto_structs;

public class PlayerOperateMediator : Mediator<PlayerOperateDialog>
{
    /// <summary>
    /// This order does not set the button order; buttons appear in the order
    /// OnPlayerSimpleInfoReceived adds them.
    /// </summary>
    public enum OperateType
    {
        PlayerInfo,
        Mail,
        ChangeTitle,
        KickOut,
        Reinforce,
        Transport,
        CampBannedWord,
        WorldBannedWorld,
        DeposeOffice
    }
    /// <summary>
    /// One action button as handed to the view: a text key, an icon sprite, the callback and the
    /// action type.
    /// </summary>
    public class PlayerOperateFuncBtnInfo
    {
        public Action hdlOnBtnClicked;
        public string btnNameKey;
        public string btnSpriteName;
        public OperateType operateType;
    }

    /// <summary>
    /// Null until OnPlayerSimpleInfoReceived accepts a reply for mPlayerId, and set only there.
    /// </summary>
    private RpPlayerInfo mPlayerInfo;
    private string mPlayerId;

    public PlayerOperateMediator()
    {

    }
    public override void OnRegister()
    {
        base.OnRegister();
        // One listener covers replies for any player; OnPlayerSimpleInfoReceived filters them by
        // id.
        AddListener(EventId.PlayerSimpleInfo, OnPlayerSimpleInfoReceived);
    }
    public override void OnOpen(object param)
    {
        View.initBanner();
        // The open parameter must be the target's id string; any other type gives null here.
        mPlayerId = param as string;
        // The matching PlayerSimpleInfo event is what later fills the dialog with buttons; the
        // SetData call below has no button list.
        App.ProxyMgr.PlayerInfoProxy.GetPlayerSimpleInfo(mPlayerId);
        View.SetData();
        base.OnOpen(param);
    }

    private void OnPlayerSimpleInfoReceived(object param)
    {
        RpPlayerInfo playerInfo = param as RpPlayerInfo;
        // Events for other player ids are ignored, so they cannot replace this dialog's target.
        if (playerInfo.playerId != mPlayerId)
        {
            return;
        }
        mPlayerInfo = playerInfo;
        // PlayerInfo and Mail are always first; every other button depends on the checks below.
        List<PlayerOperateFuncBtnInfo> buttonInfoList = new List<PlayerOperateFuncBtnInfo>();
        buttonInfoList.Add(createMemberInfo(OperateType.PlayerInfo));
        buttonInfoList.Add(createMemberInfo(OperateType.Mail));
        // At most one DeposeOffice button is added. Camp deposal applies when the local player is
        // camp leader, shares the target's camp and the target holds a camp office. Otherwise
        // capital deposal applies when the local player holds CAPITAL_POSITION_LEADER and the
        // target has any capital position other than invalid.
        if (App.ProxyMgr.CampLeadershipProxy.IsLeader() &&
            mPlayerInfo.camp == App.ProxyMgr.PlayerProxy.player.campType
            && CampLeadershipProxy.IsOffice(mPlayerInfo.campPosition))
        {
            buttonInfoList.Add(createMemberInfo(OperateType.DeposeOffice));
        }
        else if (App.ProxyMgr.PlayerProxy.player.capitalPosition == CapitalPosition.CAPITAL_POSITION_LEADER &&
                 mPlayerInfo.capitalPosition != CapitalPosition.CAPITAL_POSITION_INVALID)
        {
            buttonInfoList.Add(createMemberInfo(OperateType.DeposeOffice));
        }
        // A world chat ban needs the local capital office to outrank the target's positions, as
        // judged by CapitalWarProxy.
        if (App.ProxyMgr.CapitalWarProxy.IsMyCapitalOfficeHigherThan(mPlayerInfo.capitalPosition, mPlayerInfo.campPosition))
        {
            buttonInfoList.Add(createMemberInfo(OperateType.WorldBannedWorld));
        }
        // A camp chat ban needs a higher camp office than the target and the same camp.
        if (App.ProxyMgr.CampLeadershipProxy.IsOfficeHigherThan(mPlayerInfo.campPosition)
            && mPlayerInfo.camp == App.ProxyMgr.PlayerProxy.player.campType)
        {
            buttonInfoList.Add(createMemberInfo(OperateType.CampBannedWord));
        }
        // Alliance actions appear only for a target in the local player's alliance. ChangeTitle
        // and KickOut each also need their own purview and a higher alliance title than the
        // target; Reinforce and Transport need neither.
        if (App.ProxyMgr.AllianceProxy.IsSameAlliance(mPlayerInfo.allianceId))
        {
            if (App.ProxyMgr.AllianceProxy.isPlayerHasPurView(AlliancePurview.change_rank)
                && AllianceProxy.isTitleHigher(App.ProxyMgr.PlayerProxy.player.allianceTitle, mPlayerInfo.allianceTitle))
            {
                buttonInfoList.Add(createMemberInfo(OperateType.ChangeTitle));
            }
            if (App.ProxyMgr.AllianceProxy.isPlayerHasPurView(AlliancePurview.kick_off_alliance_member)
                &&AllianceProxy.isTitleHigher(App.ProxyMgr.PlayerProxy.player.allianceTitle, mPlayerInfo.allianceTitle))
            {
                buttonInfoList.Add(createMemberInfo(OperateType.KickOut));
            }
            buttonInfoList.Add(createMemberInfo(OperateType.Reinforce));
            buttonInfoList.Add(createMemberInfo(OperateType.Transport));
        }
        // Example: if no camp, capital or purview check passes, a same-alliance target gets
        // PlayerInfo, Mail, Reinforce and Transport, in that order.
        View.SetData(buttonInfoList, mPlayerInfo);
    }

    /// <summary>
    /// Maps an action type to its text key, icon and handler. CampBannedWord and WorldBannedWorld
    /// share one icon, and ChangeTitle and DeposeOffice share another.
    /// </summary>
    private PlayerOperateFuncBtnInfo createMemberInfo(OperateType operateType)
    {
        PlayerOperateFuncBtnInfo memberInfo = new PlayerOperateFuncBtnInfo();
        memberInfo.operateType = operateType;
        switch (operateType)
        {
            case OperateType.PlayerInfo:
                memberInfo.btnNameKey = "button.player_info";
                memberInfo.btnSpriteName = "manage_icon_alliance_info";
                memberInfo.hdlOnBtnClicked = onMemberInfoBtnClicked;
                break;
            
            case OperateType.Reinforce:
                memberInfo.btnNameKey = "button.reinforcement";
                memberInfo.btnSpriteName = "manage_icon_alliance_reinforce";
                memberInfo.hdlOnBtnClicked = OnReinforceBtnClicked;
                break;
            
            case OperateType.Transport:
                memberInfo.btnNameKey = "button.transport";
                memberInfo.btnSpriteName = "manage_icon_alliance_transport";
                memberInfo.hdlOnBtnClicked = onTransportBtnClicked;
                break;
            
            case OperateType.Mail:
                memberInfo.btnNameKey = "button.mail";
                memberInfo.btnSpriteName = "manage_icon_alliance_mail";
                memberInfo.hdlOnBtnClicked = onMailBtnClicked;
                break;
            
            case OperateType.ChangeTitle:
                memberInfo.btnNameKey = "button.change_rank";
                memberInfo.btnSpriteName = "manage_icon_alliance_title";
                memberInfo.hdlOnBtnClicked = onChangeTitleBtnClicked;
                break;
            
            case OperateType.KickOut:
                memberInfo.btnNameKey = "button.kick_off_alliance";
                memberInfo.btnSpriteName = "manage_icon_alliance_kick";
                memberInfo.hdlOnBtnClicked = onKickBtnClicked;
                break;
            
            case OperateType.CampBannedWord:
                memberInfo.btnNameKey = "button.ban_camp_chat";
                memberInfo.btnSpriteName = "manage_icon_ban_world";
                memberInfo.hdlOnBtnClicked = onBannedWordClicked;
                break;
            
            case OperateType.WorldBannedWorld:
                memberInfo.btnNameKey = "button.ban_world_chat";
                memberInfo.btnSpriteName = "manage_icon_ban_world";
                memberInfo.hdlOnBtnClicked = onWorldBannedWordClicked;
                break;
            
            case OperateType.DeposeOffice:
                memberInfo.btnNameKey = "button.camp_leader_deposal";
                memberInfo.btnSpriteName = "manage_icon_alliance_title";
                memberInfo.hdlOnBtnClicked = onDeposeOfficeClicked;
                break;
        }
        return memberInfo;
    }

    private void onMemberInfoBtnClicked()
    {
        // Opens the profile by the stored id, not by the fetched info.
        App.GUIMgr.OpenDialog(GUIDialogId.PlayerInfo, mPlayerId, null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
    }

    private void OnReinforceBtnClicked()
    {
        // Coordinates outside 0 to 800 on either axis show the exile toaster instead: (400, 800)
        // moves the map, (801, 10) does not.
        if (mPlayerInfo.cityX > 800 || mPlayerInfo.cityX < 0 ||
            mPlayerInfo.cityY > 800 || mPlayerInfo.cityY< 0 )
        {
            App.GUIMgr.ShowTextToaster(DI18n.T("dialog.ally_exile"), -1, false);
        }
        else
        {
            // Closes this dialog and the event menu before moving the map to the target's city.
            App.GUIMgr.CloseDialog(GUIDialogId.PlayerOperate);
            App.GUIMgr.MainChrome.CloseEventMenu();
            Coord coordPlayer = new Coord((int)mPlayerInfo.cityX, (int)mPlayerInfo.cityY);
            App.ProxyMgr.MapProxy.MoveTo(coordPlayer);
        }
    }

    private void onTransportBtnClicked()
    {
        if (mPlayerInfo.cityX > 800 || mPlayerInfo.cityX < 0 ||
            mPlayerInfo.cityY > 800 || mPlayerInfo.cityY < 0)
        {
            App.GUIMgr.ShowTextToaster(DI18n.T("dialog.ally_exile"), -1, false);
        }
        else
        {
            // The transport dialog is opened from afterClosed, so it appears only once this dialog
            // has finished closing.
            GUIMgr.GUIDialogCloseRequest request = new GUIMgr.GUIDialogCloseRequest();
            request.dialogId = GUIDialogId.PlayerOperate;
            request.afterClosed = () =>
            {
                App.GUIMgr.OpenDialog(GUIDialogId.AllianceTransport, mPlayerInfo, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
            };
            App.GUIMgr.CloseDialog(request);
        }
    }
    private void onMailBtnClicked()
    {
        // Does nothing until the player info has arrived.
        if (mPlayerInfo != null)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.NewMail, mPlayerInfo, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
        }
    }

    private void onChangeTitleBtnClicked()
    {
        App.GUIMgr.CloseDialog(GUIDialogId.PlayerOperate);
        App.GUIMgr.OpenDialog(GUIDialogId.AllianceChangeTitle, mPlayerInfo, null, null, GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed);
    }

    private void onKickBtnClicked()
    {
        // The target's name fills the player_name placeholder in the confirmation text.
        var playerName = new Dictionary<string, object>();
        playerName.Add("player_name", mPlayerInfo.playerName);
        string confirmContent = DI18n.T("popup.confirm_to_kick_off_alliance_member", playerName);
        // Nothing is sent until this action is run from the DoubleConfirm dialog. The kick
        // request's callback closes this dialog and posts AllianceRefreshMemberList.
        Action hdlOnOKClick = () =>
        {   
            SocketMgr.SuccessCallback sendResquest = () =>
	 	    {
                GUIMgr.GUIDialogCloseRequest request = new GUIMgr.GUIDialogCloseRequest();
                request.dialogId = GUIDialogId.PlayerOperate;
                request.waitOption = GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly;
                App.GUIMgr.CloseDialog(request);
                App.EventMgr.Post(EventId.AllianceRefreshMemberList);
            };
            App.ProxyMgr.AllianceProxy.AllianceMemberManagement(MemberManagementType.MEMBER_MANAGEMENT_KICK_OUT,
                mPlayerInfo.playerId, AllianceTitle.ALLIANCE_TITLE_NONE, sendResquest);
	    };
	    // The confirmation text and the OK action go to the DoubleConfirm dialog as one pair.
	    App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm,
                              new Tupple<string, System.Action>(confirmContent, hdlOnOKClick),
                              null,
                              null,
                              GUIMgr.GUIDialogWaitOption.Inherited);
    }

    private void onBannedWordClicked()
    {
        var playerName = new Dictionary<string, object>();
        playerName.Add("player_name", mPlayerInfo.playerName);
        string confirmContent = DI18n.T("popup.ban_camp_chat.confirm", playerName);
        Action hdlOnOKClick = () =>
        {
            // The toaster and the close run only from the callback given to RequestBannedWord.
            App.ProxyMgr.CampLeadershipProxy.RequestBannedWord(mPlayerInfo.playerId, delegate() {
                App.GUIMgr.ShowTextToaster(DI18n.T("toaster.ban_camp_chat.successfully"), -1, false);
                App.GUIMgr.CloseDialog(GUIDialogId.PlayerOperate);
            });
        };
        App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm,
                              new Tupple<string, System.Action>(confirmContent, hdlOnOKClick),
                              null,
                              null,
                              GUIMgr.GUIDialogWaitOption.Inherited);
    }
    private void onWorldBannedWordClicked()
    {
        var playerName = new Dictionary<string, object>();
        playerName.Add("player_name", mPlayerInfo.playerName);
        string confirmContent = DI18n.T("popup.ban_capital_chat.confirm", playerName);
        Action hdlOnOKClick = () =>
        {
            // Same flow as the camp chat ban, but sent through CapitalWarProxy with the capital
            // chat texts.
            App.ProxyMgr.CapitalWarProxy.RequestBannedWord(mPlayerInfo.playerId, delegate ()
            {
                App.GUIMgr.ShowTextToaster(DI18n.T("toaster.ban_capital_chat.successfully"), -1, false);
                App.GUIMgr.CloseDialog(GUIDialogId.PlayerOperate);
            });
        };
        App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm,
                              new Tupple<string, System.Action>(confirmContent, hdlOnOKClick),
                              null,
                              null,
                              GUIMgr.GUIDialogWaitOption.Inherited);
    }

    private void onDeposeOfficeClicked()
    {
        var playerName = new Dictionary<string, object>();
        playerName.Add("player_name", mPlayerInfo.playerName);
        string confirmContent = DI18n.T("popup.camp_leader.deposal", playerName);
        Action hdlOnOKClick;
        // The request type follows the branch that added the button: camp deposal is chosen first when
        // the local player leads the target's camp and the target holds a camp office. The capital
        // deposal sends the target's capitalPosition, and the camp deposal sends its campPosition.
        if (!(App.ProxyMgr.CampLeadershipProxy.IsLeader() &&
              mPlayerInfo.camp == App.ProxyMgr.PlayerProxy.player.campType
              && CampLeadershipProxy.IsOffice(mPlayerInfo.campPosition))
            && App.ProxyMgr.PlayerProxy.player.capitalPosition == CapitalPosition.CAPITAL_POSITION_LEADER)
        {
            // Both deposal paths use the same confirmation and success texts; only the proxy and
            // the position sent differ.
            hdlOnOKClick = () =>
            {
                App.ProxyMgr.CapitalWarProxy.RequestSetDownCapitalPosition(mPlayerInfo.capitalPosition, delegate ()
                {
                    App.GUIMgr.ShowTextToaster(DI18n.T("toaster.camp_leader_deposal_successfully"));
                    App.GUIMgr.CloseDialog(GUIDialogId.PlayerOperate);
                });
            };
        }
        else
        {
            hdlOnOKClick = () =>
            {
                App.ProxyMgr.CampLeadershipProxy.RequestDeposeOffice(mPlayerInfo.campPosition, delegate ()
                {
                    App.GUIMgr.ShowTextToaster(DI18n.T("toaster.camp_leader_deposal_successfully"));
                    App.GUIMgr.CloseDialog(GUIDialogId.PlayerOperate);
                });
            };
        }
        // The chosen action runs only from the DoubleConfirm dialog, so no deposal request is sent
        // while the dialog is merely shown.
        App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm,
                              new Tupple<string, System.Action>(confirmContent, hdlOnOKClick),
                              null,
                              null,
                              GUIMgr.GUIDialogWaitOption.Inherited);
    }
}
