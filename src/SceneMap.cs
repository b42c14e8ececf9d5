/// <summary>
/// The world map. An EnterArg says what the map focuses on once it is open.
/// </summary>
public class SceneMap : SceneBase
{
    public class EnterArg
    {
        public enum Action
        {
            FocusOnTile,
            FocusOnMarch,
        }

        public Action action;
        public proto_structs.Coord coord;
        public string marchId = string.Empty;
    }

    protected override string ViewPrefabName
    {
        get { return "MapView"; }
    }

    protected override void OnEnter(object arg)
    {
        App.SoundMgr.PlayMapBgmAndRandomList();
    }

    /// <summary>
    /// The map's tiles go back to the pool before the map goes, so none hears events in the scene
    /// that follows (the border fortress's tile asked for its fortress each heartbeat).
    /// </summary>
    protected override void OnLeave()
    {
        MapView.Current.Lod0.CleanUp();
    }
}
