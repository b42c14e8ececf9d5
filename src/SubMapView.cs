using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// One block of the world map as MapViewLod0 shows it (16 by 16 tiles, MapBlockData's block):
/// Serve gives it its block and puts a pooled shell on every tile that holds something, Retire
/// returns them; the map's updates reach the shells of the block through it.
/// </summary>
public class SubMapView : MonoBehaviour
{
    public MapLayout layout;
    public bool inUse;

    private Coord mBlockCoord;
    private Dictionary<Coord, MapTileShellBase> mShells = new Dictionary<Coord, MapTileShellBase>();

    public void Serve(int blockX, int blockY)
    {
        mBlockCoord = new Coord(blockX, blockY);
        inUse = true;
        int side = MapBlockData.TILES_PER_BLOCK_SIDE;
        for (int y = blockY * side; y < (blockY + 1) * side; y++)
        {
            for (int x = blockX * side; x < (blockX + 1) * side; x++)
            {
                CreateShell(new Coord(x, y));
            }
        }
        SetCameraPos(MapView.Current.MapCamera.transform.forward, MapView.Current.CameraPos);
    }

    public void Retire()
    {
        inUse = false;
        RecycleShells();
        ObjectPoolManager.Instance().ReturnObject(MapPrefabDef.MAP_SUB_VIEW, gameObject);
    }

    private void RecycleShells()
    {
        List<Coord> coords = new List<Coord>(mShells.Keys);
        for (int i = 0; i < coords.Count; i++)
        {
            RecycleShell(coords[i]);
        }
    }

    /// <summary>
    /// The shell a tile takes, from what the server sent for it and the tile's kind; empty for a
    /// tile with nothing on it.
    /// </summary>
    private static string GetShellPrefabName(Coord c)
    {
        TileData d = App.ProxyMgr.MapProxy.GetTileData(c);
        if (d != null)
        {
            if (d.cityData != null) return MapPrefabDef.MAP_TILE_SHELL_CITY;
            if (d.resourceData != null) return MapPrefabDef.MAP_TILE_SHELL_RESOURCE;
            if (d.allianceBossData != null) return MapPrefabDef.MAP_TILE_SHELL_ALLIANCEBOSS;
            if (d.treasureData != null) return MapPrefabDef.MAP_TILE_SHELL_TREASURE;
            if (d.allianceTerritoryData != null) return App.ProxyMgr.AllianceTerritoryProxy.IsStrongHoldType(d.allianceTerritoryData.terr.type) ? MapPrefabDef.MAP_TILE_ALLIANCE_STRONGHOLD : MapPrefabDef.MAP_TILE_TERRITORY;
            if (d.superResourceData != null) return MapPrefabDef.MAP_TILE_SUPER_RESOURCE_FOOD;
            if (d.bossPveData != null) return MapPrefabDef.MAP_TILE_PVE_BOSS;
            if (d.capitalBuildingData != null) return MapPrefabDef.MAP_TILE_CAPITAL;
        }
        MapTileVO vo = App.ProxyMgr.MapProxy.GetTile(c);
        switch (vo.type)
        {
            case MapTileType.PVE:
                if (vo.pveLevel <= 10) return MapPrefabDef.MAP_TILE_PVE_1To10;
                if (vo.pveLevel <= 20) return MapPrefabDef.MAP_TILE_PVE_11To20;
                return MapPrefabDef.MAP_TILE_PVE_21To30;
            case MapTileType.SuperPVE:
                return MapPrefabDef.MAP_TILE_SUPERPVE;
            case MapTileType.Stronghold:
                return MapPrefabDef.MAP_TILE_SHELL_STRONGHOLD;
            case MapTileType.TownUnit:
                return vo.index == 1 ? MapPrefabDef.TownMainUnitTilePfb : MapPrefabDef.TownUnitTilePfb;
            default:
                return string.Empty;
        }
    }

    private void CreateShell(Coord c)
    {
        string prefabName = GetShellPrefabName(c);
        if (string.IsNullOrEmpty(prefabName))
        {
            return;
        }
        GameObject go = ObjectPoolManager.Instance().GetObject(prefabName);
        if (go == null)
        {
            return;
        }
        MapTileShellBase shell = go.GetComponent<MapTileShellBase>();
        if (shell == null)
        {
            ObjectPoolManager.Instance().ReturnObject(prefabName, go);
            return;
        }
        shell.coord = c;
        shell.prefab_name = prefabName;
        shell.IsInUse = true;
        Utils.AddChild(gameObject, go, false);
        go.transform.localPosition = layout.HexCenter(c);
        shell.SetPitch(MapView.Current.CameraPitch);
        mShells[c] = shell;
        // A stronghold hears its fortress's camp until it is recycled; a boss shows its level,
        // model and life; an alliance's stronghold and boss show their alliance; a city its name,
        // level, shield and defence.
        TileData data = App.ProxyMgr.MapProxy.GetTileData(c);
        MapTileStrongholdShell stronghold = shell as MapTileStrongholdShell;
        MapTileShellPVEBoss boss = shell as MapTileShellPVEBoss;
        MapCity city = shell is MapTileShellCity ? data.cityData : null;
        if (city != null)
        {
            shell.AttachPart(ObjectPoolManager.Instance().GetObject(MapPrefabDef.GetMapTileCityPfbName(city.cityLevel, city.playerCampPosition, city.skinInfo)));
            ((MapTileShellCity)shell).SetData(city.cityName, city, city.satelliteCities, city.cityLevel, App.ProxyMgr.PlayerProxy.player.campType, city.defenseUntil,
                TempRelationFunc.GetRelation(city.playerId, city.allianceId, city.camp), city.placedFlagAlliance, city.allianceTag, city.allianceFlag);
        }
        else if (stronghold != null)
        {
            stronghold.InitTile();
        }
        else if (boss != null)
        {
            boss.SetData(data.bossPveData, true);
        }
        else if (shell is MapTileAllianceStrongholdShell)
        {
            ((MapTileAllianceStrongholdShell)shell).SetTerrData(data.allianceTerritoryData);
        }
        else if (shell is MapTileAllianceBossShell)
        {
            ((MapTileAllianceBossShell)shell).SetData(data.allianceBossData);
        }
    }

    private void RecycleShell(Coord c)
    {
        MapTileShellBase shell;
        if (!mShells.TryGetValue(c, out shell))
        {
            return;
        }
        mShells.Remove(c);
        shell.OnRecycle();
        ObjectPoolManager.Instance().ReturnObject(shell.prefab_name, shell.gameObject);
    }

    public void RecreateSingleTile(Coord c)
    {
        RecycleShell(c);
        CreateShell(c);
    }

    /// <summary>
    /// The block's data came anew: every tile takes the shell its data now asks for, the view
    /// staying in use.
    /// </summary>
    public void OnMapDataUpdate()
    {
        RecycleShells();
        Serve(mBlockCoord.x, mBlockCoord.y);
        RefreshTileEffects();
    }

    public void OnMapTileUpdate(Coord tileCoord)
    {
        RecreateSingleTile(tileCoord);
    }

    /// <summary>
    /// The capital's buildings show whether the war is open, so their shells are made again.
    /// </summary>
    public void OnCapitalWarOpenStateChange()
    {
        RecreateTiles(t => t == MapViewTileType.Capital || t == MapViewTileType.Fortress);
    }

    /// <summary>
    /// Makes again the shells of the kinds asked for.
    /// </summary>
    private void RecreateTiles(System.Predicate<MapViewTileType> kind)
    {
        List<Coord> coords = new List<Coord>();
        foreach (var kv in mShells)
        {
            if (kind(kv.Value.ViewTileType))
            {
                coords.Add(kv.Key);
            }
        }
        for (int i = 0; i < coords.Count; i++)
        {
            RecreateSingleTile(coords[i]);
        }
    }

    public void OnShootBomb(int x, int y)
    {
        MapTileShellBase shell;
        if (mShells.TryGetValue(new Coord(x, y), out shell))
        {
            shell.ShowBattlingEffect();
        }
    }

    public void OnBombHit(int x, int y)
    {
        MapTileShellBase shell;
        if (mShells.TryGetValue(new Coord(x, y), out shell))
        {
            shell.ShowBattlingEffect();
        }
    }

    public void ShowCityBrokenEffect(RpCityBroken data)
    {
        RecreateSingleTile(new Coord((int)data.x, (int)data.y));
    }

    /// <summary>
    /// A tile with marches fighting on it shows the battling effect.
    /// </summary>
    public void RefreshTileEffects()
    {
        foreach (var kv in mShells)
        {
            if (App.ProxyMgr.MarchProxy.IsInBattle(kv.Key))
            {
                kv.Value.ShowBattlingEffect();
            }
            else
            {
                kv.Value.RmBattlingEffect();
            }
        }
    }

    public void RefreshPVECooldown()
    {
        RecreateTiles(t => t == MapViewTileType.Pve);
    }

    public void OnMapShowState(MapView.MapShowState state, float processRate)
    {
        foreach (var kv in mShells)
        {
            kv.Value.SetMapShowState(state, processRate);
        }
    }

    public void SetCameraPos(Vector3 forward, Vector3 pos)
    {
        foreach (var kv in mShells)
        {
            kv.Value.SetMapCameraForwardAndPos(forward, pos);
        }
    }

    public void SetPitch(float angle)
    {
        foreach (var kv in mShells)
        {
            kv.Value.SetPitch(angle);
        }
    }
}
