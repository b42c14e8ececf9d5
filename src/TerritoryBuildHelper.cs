/*
 * Between Init and Destory it listens for six events and keeps at most one preview object, taken
 * from ObjectPoolManager under the prefab name chosen for the building. A start event first
 * returns any current preview, then takes and places a new one. The three drag events only move an
 * existing preview to the hex centre of the Coord they carry. The end event and closing the tile
 * UI both hand the preview back to the pool.
 */
using UnityEngine;
using EventKit;

/// <summary>
/// The preview of an alliance territory building being placed on the map, as BaseBuildHelper does
/// for the player's city: AllianceTerritoryStartBuild (a Tupple of building name and tile) puts the
/// building's shell on the tile, the drag events move it, AllianceTerritoryEndBuild and
/// CloseForceMapTileUI take it away.
/// </summary>
public class TerritoryBuildHelper : MonoBehaviour, IEventListener
{
    [HideInInspector]
    public GameObject currentBuildObj;

    /// <summary>
    /// Kept beside the object because ReturnObject must get the same name the object was taken
    /// under.
    /// </summary>
    private string currentPrefabName = string.Empty;

    public MapLayout Layout;

    public void Init()
    {
        App.EventMgr.Register(EventId.AllianceTerritoryStartBuild, this);
        App.EventMgr.Register(EventId.AllianceTerritoryEndBuild, this);
        App.EventMgr.Register(EventId.AllianceTerritoryBuildDragStart, this);
        App.EventMgr.Register(EventId.AllianceTerritoryBuildDrag, this);
        App.EventMgr.Register(EventId.AllianceTerritoryBuildDragEnd, this);
        App.EventMgr.Register(EventId.CloseForceMapTileUI, this);
    }

    public void Destory()
    {
        App.EventMgr.Remove(EventId.AllianceTerritoryStartBuild, this);
        App.EventMgr.Remove(EventId.AllianceTerritoryEndBuild, this);
        App.EventMgr.Remove(EventId.AllianceTerritoryBuildDragStart, this);
        App.EventMgr.Remove(EventId.AllianceTerritoryBuildDrag, this);
        App.EventMgr.Remove(EventId.AllianceTerritoryBuildDragEnd, this);
        App.EventMgr.Remove(EventId.CloseForceMapTileUI, this);
    }

    public void OnEvent(EventId eventId, object param)
    {
        switch (eventId)
        {
            case EventId.AllianceTerritoryStartBuild:
                // The param must be a Tupple<string, Coord>, since the tuple's items are read
                // without a null check.
                Tupple<string, Coord> tuple = param as Tupple<string, Coord>;
                HandleStartBuild(tuple.Item1, tuple.Item2);
                break;
            case EventId.AllianceTerritoryEndBuild:
            case EventId.CloseForceMapTileUI:
                HandleEndBuild();
                break;
            case EventId.AllianceTerritoryBuildDragStart:
            case EventId.AllianceTerritoryBuildDrag:
            case EventId.AllianceTerritoryBuildDragEnd:
                // Drag events with no preview, such as after an unknown building name, are
                // ignored; all three unbox their param as Coord.
                if (currentBuildObj != null)
                {
                    currentBuildObj.transform.localPosition = Layout.HexCenter((Coord)param);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The flag and the stronghold have shells of their own; any other name has none.
    /// </summary>
    private static string GetPrefabName(string buildName)
    {
        switch (buildName)
        {
            case "flag":
                return MapPrefabDef.MAP_TILE_ALLIANCE_FLAG;
            case "stronghold":
                return MapPrefabDef.MAP_TILE_ALLIANCE_STRONGHOLD;
            default:
                return string.Empty;
        }
    }

    private void HandleStartBuild(string buildName, Coord pos)
    {
        // Returning the old preview first keeps only one object out of the pool, so an unknown
        // name afterwards leaves nothing shown.
        HandleEndBuild();
        currentPrefabName = GetPrefabName(buildName);
        if (string.IsNullOrEmpty(currentPrefabName))
        {
            DebugLogger.LogError("TerritoryBuildHelper: no prefab for " + buildName);
            return;
        }
        currentBuildObj = ObjectPoolManager.Instance().GetObject(currentPrefabName);
        // localPosition is set after parenting, so the hex centre is applied relative to this
        // object.
        Utils.AddChild(gameObject, currentBuildObj, false);
        currentBuildObj.transform.localPosition = Layout.HexCenter(pos);
    }

    private void HandleEndBuild()
    {
        if (currentBuildObj != null)
        {
            ObjectPoolManager.Instance().ReturnObject(currentPrefabName, currentBuildObj);
            // Clearing the reference makes a repeated end event do nothing.
            currentBuildObj = null;
        }
    }
}
