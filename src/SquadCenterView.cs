using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// A march team: its generals with their troops, its power and speed, and the buttons that make it
/// the city's defence or stop that. Its formation holds the team's slots squadUnit1 to squadUnit10
/// (team positions 0 to 9), which take the generals dragged from the list of those in no team.
/// </summary>
public class SquadCenterView : GUIDialog
{
    private const int SQUAD_UNIT_COUNT = 10;

    public UILabel lblTitle;
    public UILabel lblPower;
    public UILabel lblSpeed;
    public UIGrid generalGrid;
    public UIButton btnDefence;
    public UILabel lblBtnDefence;
    public GeneralItemGrid generalItemGrid;
    public GameObject squadUnitPrefab;
    public Transform squadUnits;

    [System.NonSerialized]
    public List<SquadUnit> squadUnitList = new List<SquadUnit>();

    /// <summary>
    /// Makes the slots, each a tutorial trigger and a place a general is dropped on.
    /// </summary>
    public void InitSquadUnits()
    {
        for (int i = 1; i <= SQUAD_UNIT_COUNT; i++)
        {
            GameObject go = NGUITools.AddChild(squadUnits.gameObject, squadUnitPrefab);
            SquadUnit unit = go.GetComponent<SquadUnit>();
            unit.name = FTETriggerDefine.SquadCenterViewSquad + i;
            unit.position = (uint)(i - 1);
            FTEMask.AddTrigger(unit.name, go);
            App.GUIMgr.AddDropable(DragDropController.DragType.Generals, unit);
            squadUnitList.Add(unit);
        }
    }

    public void SetTeam(MarchTeam team)
    {
        List<int> locked = App.ProxyMgr.MarchTeamProxy.GetLockedSquadPosition();
        foreach (SquadUnit unit in squadUnitList)
        {
            General general = team != null ? MarchTeamProxy.GetMarchTeamGeneralByPos(team, unit.position) : null;
            if (general != null)
            {
                unit.PutGeneralInSquadUnit(general, true, true);
            }
            else
            {
                unit.SetCurState(SquadUnit.SquadUnitState.EMPTY, null, locked.Contains((int)unit.position));
            }
        }
    }

    /// <summary>
    /// Only the slot at that index shows it takes the general dragged; -1 shows none.
    /// </summary>
    public void HighlightSquad(int index)
    {
        for (int i = 0; i < squadUnitList.Count; i++)
        {
            if (i == index)
            {
                squadUnitList[i].Select();
            }
            else
            {
                squadUnitList[i].CancelSelect();
            }
        }
    }
}
