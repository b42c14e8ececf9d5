/*
 * Shows which camp holds the border fortress on this tile and keeps it current. InitTile registers
 * for heartbeat and fortress info events and applies the cached fortress. OnHeartBeat asks the
 * server for this block's war info once more than mMaxReqTime of server time has passed since the
 * last request. OnFortressInfo applies replies that describe this tile's block. OnRecycle removes
 * both listeners that InitTile registered.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using proto_structs;

/// <summary>
/// 边境口视觉
/// </summary>
public class MapTileStrongholdShell : MapTileShellBase, EventKit.IEventListener
{
    public SpriteRenderer Spr;
    bool mReleased;
    double mLastAskTime = 0;
    double mMaxReqTime = 10;

    public void InitTile()
    {
        this.mReleased = false;
        App.EventMgr.Register(EventId.FortressWarInfoRecv, this);
        App.EventMgr.Register(EventId.HeartBeat, this);

        FrontierFortress fortress = App.ProxyMgr.BorderFortressProxy.GetFortressDataFromCache(coord.x, coord.y);
        this.ApplyFortressCamp(fortress);

        // With cached data the first request waits a full interval; with none, mLastAskTime 0
        // makes the next heartbeat ask at once.
        if (fortress != null)
        {
            this.mLastAskTime = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        }
        else
        {
            this.mLastAskTime = 0;
        }
    }

    override public MapViewTileType ViewTileType
    {
        get { return MapViewTileType.Stronghold; }
    }

    override public void SetPitch(float eulurX)
    {
        base.SetPitch(eulurX);
        this.partObjPraent.transform.eulerAngles = Vector3.zero;
    }

    override protected bool HidePartInMark
    {
        get { return false; }
    }

    override public void OnRecycle()
    {
        base.OnRecycle();
        this.mReleased = true;
        App.EventMgr.Remove(EventId.FortressWarInfoRecv, this);
        App.EventMgr.Remove(EventId.HeartBeat, this);
    }

    #region - - event listener - -
    public void OnEvent(EventId eventId, object param)
    {
        if (eventId == EventId.HeartBeat)
        {
            this.OnHeartBeat();
        }
        else if (eventId == EventId.FortressWarInfoRecv)
        {
            this.OnFortressInfo(param);
        }
    }

    private void OnFortressInfo(object param)
    {
        RpFrontierFortressWarfareInfo proto = param as RpFrontierFortressWarfareInfo;
        // Only replies carrying exactly one fortress are applied, and only when its block id
        // matches this tile's block.
        if (proto.frontierFortress.Count == 1)
        {
            FrontierFortress fortress = proto.frontierFortress[0];
            uint blockId = MapBlockData.TileCoord2BlockId(this.coord.x, this.coord.y);
            if (fortress.ffPos.blockid == (Int64)blockId)
            {
                this.ApplyFortressCamp(fortress);
            }
        }
    }
    #endregion

    private void ApplyFortressCamp(FrontierFortress fortress)
    {
        if (fortress == null)
        {
            this.Spr.gameObject.SetActive(false);
        }
        else
        {
            CampType camp = fortress.takenBy;
            // A neutral holder, like missing data, hides the marker.
            if (camp == CampType.CAMP_TYPE_NEUTRAL)
            {
                this.Spr.gameObject.SetActive(false);
            }
            else
            {
                this.Spr.gameObject.SetActive(true);
                SpriteRenderer sprRen = this.Spr.GetComponent<SpriteRenderer>();
                Sprite2DList spriteList = this.Spr.GetComponent<Sprite2DList>();
                // The sprite list is indexed by the CampType's integer value, so its order must
                // follow that enum.
                sprRen.sprite = spriteList.sprites[(int)camp];
            }
        }


    }

    private void OnHeartBeat()
    {
        // Example: last ask at 100 and server time 111 give 100 + 10 - 111 = -1, so a request goes
        // out and 111 is stored; at 110 the result is 0 and nothing is sent.
        double dt = mLastAskTime + mMaxReqTime - App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        if (dt < 0)
        {
            mLastAskTime = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
            this.AskFortressInfo();
        }
    }

    private void AskFortressInfo()
    {
        uint blockId = MapBlockData.TileCoord2BlockId(this.coord.x, this.coord.y);
        List<uint> blockIds = new List<uint>() { blockId };
        App.ProxyMgr.BorderFortressProxy.ReqWarInfo(blockIds, false);
    }
}
