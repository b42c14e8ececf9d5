/// <summary>
/// Scene ids, from scn_loading at 0 to scn_pvp_arena at 8.
/// </summary>
public enum SceneId
{
    scn_loading = 0,
    scn_city,
    scn_pvp_city,
    scn_pve_wild,
    scn_map,
    scn_mapeditor,
    scn_pvp_wild,
    scn_outer_city,
    scn_pvp_arena,
}
