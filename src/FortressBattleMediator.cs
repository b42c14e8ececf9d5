/*
 * Drives the fortress spectator dialog: it loads the fortress detail and battle logs for the
 * fortress id passed on open, forwards proxy events for that id to the view, and polls the server
 * from a per-frame update registered with the update manager. The isRequestingData flag is shared
 * by the request method, the detail event and the request callbacks, so polling sends no new
 * detail request while one is pending. Once the fortress reports closed, the dialog closes itself
 * and polling stops.
 */
using proto_structs;

public class FortressBattleMediator : Mediator<FortressBattleDialog>
{
    protected string fortressId;
    /// <summary>
    /// Polling intervals in server-time units: between requests while waiting for a match, and past
    /// the last match time while fighting.
    /// </summary>
    private long intervalNoMatch = 5;
    private long intervalInBattle = 5;
    /// <summary>
    /// Server time of the last waiting-state poll.
    /// </summary>
    long timestamp;

    /// <summary>
    /// Set once the fortress is closed; it stops further polling and view updates.
    /// </summary>
    bool isClosing = false;
    bool isRequestingData = false;

    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.FortressDetailReceived, RefreshFortressDetail);
        AddListener(EventId.FortressLogsReceived, RefreshFortressLogs);
		AddListener(EventId.MarchTeamStatUpdated, OnMarchTeamStatUpdated);
        
        App.UpdateMgr.AddUpdate(DoUpdate);
        // Starts the waiting-state timer at registration time.
        timestamp = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.OnOpen();

        fortressId = param as string;
        View.Init(fortressId, App.ProxyMgr.PlayerProxy.player.campType);
        // The first request shows a mask; later polls do not.
        RequestBattleData(true);
        DoUpdate();
    }

    public override void OnOpened()
    {
        base.OnOpened();
        App.EventMgr.Post(EventId.CloseAllSubMenus);
    }

    public override void OnRemove()
    {
        App.UpdateMgr.RmvUpdate(DoUpdate);
        base.OnRemove();
    }

    private void RefreshFortressDetail(object param)
    {
        // Events carry the fortress id, so updates for other fortresses are ignored.
        if (fortressId != param as string)
            return; 
        // Receiving this fortress's detail re-enables polling.
        isRequestingData = false;
        View.RefreshDetailData(App.ProxyMgr.BorderFortressProxy.GetFortressDetail(fortressId));
    }
    
    private void RefreshFortressLogs(object param)
    {
        if (fortressId != param as string)
            return;
        View.RefreshLogData(App.ProxyMgr.BorderFortressProxy.GetFortressLogs(fortressId));
    }

    private void OnMarchTeamStatUpdated(object param)
    {
        RequestBattleData(false);
    }

    private void DoUpdate()
    {
		// Skips the frame while the proxies are not available.
		if (null == App.ProxyMgr || App.ProxyMgr.ApplicationProxy == null || App.ProxyMgr.BorderFortressProxy == null)
			return;

        if (isClosing)
            return;

        // Only when app doesn't enter reconnect status can request frantier detail patch.
        if (!isRequestingData && !AppEnv.Reconnecting)
        {
            BorderFortressProxy border = App.ProxyMgr.BorderFortressProxy;
            RpFrontierFortressDetails detail = border.GetFortressDetail(fortressId);
            if (detail == null)
            {
                // With no cached detail a request is sent and the view is cleared; the request
                // flag then holds off repeat requests until a reply clears it.
                RequestBattleData(false);
                View.RefreshDetailData(null);
            }
            else
            {
                FortressState state = detail.GetFortressState();
                if (state == FortressState.CLOSED)
                {
                    isClosing = true;
                    View.CloseSelf(GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
                }
                else if (state == FortressState.WAITING || state == FortressState.UNKNOWN)
                {
                    long curtime = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
                    // Strictly greater: with timestamp 100 and interval 5, a poll goes out at 106,
                    // not at 105.
                    if (curtime > intervalNoMatch + timestamp)
                    {
                        timestamp = curtime;
                        RequestBattleData(false);
                    }
                }
                else if (state == FortressState.FIGHTING)
                {
                    // 如果前线要塞数据因为cache时间超过interval，则发送给server merge battle event 
                    long curtime = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
                    // Uses the fortress's last match time rather than the local timer, so a
                    // request repeats whenever the cached match is older than the interval and no
                    // request is pending.
                    if (curtime > detail.lastMatchAt + intervalInBattle)
                        RequestBattleData(false);
                }
            }
        }
        // Runs every frame, even while a request is pending, unless the fortress closed or proxies
        // are missing.
        View.OnUpdate();
    }

    private void RequestBattleData(bool showMask)
    {
        isRequestingData = true;
        // Both callbacks passed here clear the flag; the logs request does not touch it.
        App.ProxyMgr.BorderFortressProxy.RqFortressDetails(fortressId, showMask, () => isRequestingData = false, () => isRequestingData = false);
        App.ProxyMgr.BorderFortressProxy.RqFortressLogs(fortressId, showMask);
    }
}
