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
}
