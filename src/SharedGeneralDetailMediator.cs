/*
 * Opens the shared general detail for a key. The open parameter is an object[] holding the key and
 * a request action. If the proxy already holds the detail, it is shown at once. Otherwise the
 * request action is called with the key, the view is hidden and the mediator waits. When
 * GeneralDetailReceived fires, it reads the proxy again, then shows and fills the view.
 */
using System;
using UnityEngine;
using proto_structs;

public class SharedGeneralDetailMediator : Mediator<SharedGeneralDetailDialog>
{
    private string requestKey;
    private bool waiting_general_detail_;

    public SharedGeneralDetailMediator()
    {

    }

    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.GeneralDetailReceived, OnGeneralDetailReceived);
    }

    public override void OnOpen(object param)
    {
        var paramArray = param as object[];
        requestKey = paramArray[0] as string;
        var requestFunc = paramArray[1] as Action<object>;
        // A missing key or a missing request action leaves the dialog open without data.
        if (requestKey == null || requestFunc == null) return;

        var generalDetail = App.ProxyMgr.GeneralProxy.GetGeneralDetail(requestKey);
        if (generalDetail == null)
        {
            requestFunc.Invoke(requestKey);
            
            waiting_general_detail_ = true;
            View.Hide();
        }
        else
        {
            Refresh(generalDetail);
        }
    }

    private void Refresh(RpGeneralDetail generalDetail)
    {
        var general = generalDetail.general;
        
        var generalFinalInfo = App.ProxyMgr.GeneralProxy.GetGeneralFinalInfo(general.name);

        View.Init(general, generalFinalInfo, generalDetail.equipments);
    }

    public override void OnOpened()
    {
        View.ShowOpenAnimation();
    }

    private void OnGeneralDetailReceived(object param)
    {
        // The event is ignored unless a request is pending, and the flag is cleared only once the
        // detail for requestKey is actually present.
        if (waiting_general_detail_)
        {
            var generalDetail = App.ProxyMgr.GeneralProxy.GetGeneralDetail(requestKey);
            if (generalDetail != null)
            {
                waiting_general_detail_ = false;
                View.Show();
                Refresh(generalDetail);
            }
        }
    }
}
