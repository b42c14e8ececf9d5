using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// Opened with the team's position (a uint, or (position, ...)): shows the team; the defence button
/// makes it the city's defence team, or stops that for the defence team. New teams refresh it.
/// A general dragged from the list onto an empty slot joins the team there (the team is created
/// with him when the position has none); the tutorial drags with FTEDragGeneralStart and End, and
/// names the slot its drag may light with FTESquadCenterHighLightSquad. A general tapped in his
/// slot leaves the team.
/// </summary>
public class SquadCenterMediator : Mediator<SquadCenterView>
{
    private uint _position;
    private MarchTeam _team;
    private List<General> _free;
    private int _highLightable = -1;

    public override void OnRegister()
    {
        base.OnRegister();
        App.GUIMgr.AddDropListener(DragDropController.DragType.Generals, OnDropGeneral);
        App.GUIMgr.AddDragListener(DragDropController.DragType.Generals, OnDragGeneral);
        AddListener(EventId.FTESquadCenterHighLightSquad, param => _highLightable = (int)param);
        AddListener(EventId.FTEDragGeneralStart, param => View.HighlightSquad(_highLightable));
        AddListener(EventId.FTEDragGeneralEnd, param =>
        {
            var pair = param as Tupple<GameObject, GameObject>;
            PutGeneral(pair.Item1.GetComponent<GeneralItem>().General, pair.Item2.GetComponent<SquadUnit>());
        });
    }

    public override void OnRemove()
    {
        App.GUIMgr.RmvDropListener(DragDropController.DragType.Generals, OnDropGeneral);
        App.GUIMgr.RmvDragListener(DragDropController.DragType.Generals, OnDragGeneral);
        App.GUIMgr.ClearDragController(DragDropController.DragType.Generals);
        base.OnRemove();
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        var pair = param as Tupple<uint, uint>;
        _position = pair != null ? pair.Item1 : System.Convert.ToUInt32(param);
        UIEventListener.Get(View.btnDefence.gameObject).onClick = go => ToggleDefence();
        View.InitSquadUnits();
        foreach (SquadUnit unit in View.squadUnitList)
        {
            SquadUnit tapped = unit;
            UIEventListener.Get(unit.gameObject).onClick = go => TakeOut(tapped);
        }
        // A general tapped takes the first slot free.
        View.generalItemGrid.InitGridView(general => PutGeneral(general, View.squadUnitList.Find(unit => !unit.isLock && string.IsNullOrEmpty(unit.generalName))));
        View.generalItemGrid.gridView.afterAddItemHandler = (item, row, col) =>
            App.GUIMgr.AddDraggable(DragDropController.DragType.Generals, item.GetComponent<GeneralItem>());
        AddListener(EventId.MarchTeamsReceived, param1 => Refresh());
        AddListener(EventId.GeneralsReceived, param1 => Refresh());
        Refresh();
    }

    void Refresh()
    {
        _team = App.ProxyMgr.MarchTeamProxy.GetTeamAtPos(_position);
        var dict = DI18n.GetCachedReplaceDic();
        dict.Add("index", _position + 1);
        View.lblTitle.text = DI18n.T("dialog.squad.title", dict);
        View.lblPower.text = _team != null ? _team.power.ToString() : "0";
        View.lblSpeed.text = _team != null ? _team.speed.ToString() : "0";
        bool isDefence = _team != null && App.ProxyMgr.MarchTeamProxy.GetDefenseTeamPosition() == _team.position;
        View.btnDefence.isEnabled = _team != null;
        View.lblBtnDefence.text = DI18n.T(isDefence ? "button.cancel_defence" : "button.set_defence");
        _free = App.ProxyMgr.GeneralProxy.GetGeneralListForMarchteam();
        ShowFormation();
    }

    void ShowFormation()
    {
        SquadGeneralItem.Fill(View.generalGrid, _team);
        View.SetTeam(_team);
        View.generalItemGrid.SetData(_free);
    }

    void OnDragGeneral(IDraggable sender, Vector2 delta, object param)
    {
        View.HighlightSquad(_highLightable);
    }

    void OnDropGeneral(IDraggable sender, IDroppable receiver, object param)
    {
        View.HighlightSquad(-1);
        var item = sender as GeneralItem;
        if (item != null && receiver is SquadUnit)
        {
            PutGeneral(item.General, (SquadUnit)receiver);
        }
    }

    /// <summary>
    /// The general joins the team at the slot, shown at once and asked of the server; a locked or
    /// taken slot takes no one.
    /// </summary>
    void PutGeneral(General general, SquadUnit unit)
    {
        View.HighlightSquad(-1);
        if (unit == null || unit.isLock || !string.IsNullOrEmpty(unit.generalName))
        {
            return;
        }
        MarchTeamVO vo = new MarchTeamVO();
        vo.cityId = App.ProxyMgr.CityProxy.city.id;
        vo.position = _position;
        MarchTeam team = new MarchTeam();
        team.position = _position;
        if (_team != null)
        {
            vo.marchTeamId = _team.marchTeamId;
            team = ProtoBuf.Serializer.DeepClone(_team);
        }
        General joined = ProtoBuf.Serializer.DeepClone(general);
        joined.teamPosition = (int)unit.position;
        team.generalList.Add(joined);
        foreach (General g in team.generalList)
        {
            MarchTeamVO.TeamConfiguration config = new MarchTeamVO.TeamConfiguration();
            config.generalId = g.id;
            config.unitType = g.unitType;
            config.unitLevel = (uint)g.unitLevel;
            config.unitQty = (uint)g.unitQty;
            config.teamPosition = g.teamPosition;
            vo.teamConfiguration.Add(config);
        }
        if (_team == null)
        {
            App.ProxyMgr.MarchTeamProxy.CreateMarchTeam(vo);
        }
        else
        {
            App.ProxyMgr.MarchTeamProxy.UpdateMarchTeam(vo);
        }
        _team = team;
        _free.RemoveAll(g => g.id == general.id);
        ShowFormation();
    }

    /// <summary>
    /// The general of the tapped slot leaves the team, asked of the server; an empty slot does
    /// nothing.
    /// </summary>
    void TakeOut(SquadUnit unit)
    {
        General general = _team != null ? MarchTeamProxy.GetMarchTeamGeneralByPos(_team, unit.position) : null;
        if (general == null)
        {
            return;
        }
        MarchTeamVO vo = new MarchTeamVO();
        vo.cityId = App.ProxyMgr.CityProxy.city.id;
        vo.marchTeamId = _team.marchTeamId;
        vo.position = _position;
        MarchTeamVO.TeamConfiguration config = new MarchTeamVO.TeamConfiguration();
        config.generalId = general.id;
        vo.teamConfiguration.Add(config);
        App.ProxyMgr.MarchTeamProxy.DismissGeneralInMarchTeam(vo);
    }

    void ToggleDefence()
    {
        MarchTeam team = App.ProxyMgr.MarchTeamProxy.GetTeamAtPos(_position);
        if (team == null)
        {
            return;
        }
        MarchTeamVO vo = new MarchTeamVO();
        vo.cityId = App.ProxyMgr.CityProxy.city.id;
        vo.marchTeamId = team.marchTeamId;
        vo.position = team.position;
        bool isDefence = App.ProxyMgr.MarchTeamProxy.GetDefenseTeamPosition() == team.position;
        App.ProxyMgr.MarchTeamProxy.SetDefenceMarchTeam(vo, isDefence ? MarchTeamOperation.CANCLE_DEFENCE : MarchTeamOperation.SET_DEFENCE);
    }
}
