/// <summary>
/// Shows the coordinate menu only in the map scene. It refreshes the menu on registration, on a
/// scene switch and on map movement, using MapView.Current.At when a map view exists. Search opens
/// the map-locate dialog and bookmark opens the bookmark list, each given the current map position,
/// so MapView.Current must be non-null at click time.
/// </summary>
public class MapCoordMenuMediator : Mediator<MapCoordMenu>
{
    #region Overrides from Mediator

	public override void OnRegister()
    {
        base.OnRegister();
		View.hdlBtnSearchClicked = OnBtnSearchClicked;
		View.hdlBtnBookMark = OnBtnBookMarkClcik;
        AddListener(EventId.SceneSwitched, OnSceneSwitched);
        AddListener(EventId.MapViewMoved, OnMapViewMoved);
        Refresh();
    }

    private void OnMapViewMoved(object param)
    {
        Refresh();
    }

    private void OnSceneSwitched(object param)
    {
        Refresh();
    }

    #endregion

    #region View events

	private void OnBtnSearchClicked()
	{
		App.GUIMgr.OpenDialog( GUIDialogId.MapLocate, MapView.Current.At );
	}

	private void OnBtnBookMarkClcik()
	{
		App.GUIMgr.OpenDialog(GUIDialogId.BookMarkList, MapView.Current.At, null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly );
	}

    #endregion

    private void Refresh()
    {
        if(App.SceneMgr.IsInMapScene)
        {
            View.SetActive(true);
            if(MapView.Current != null)
            {
                View.SetData(MapView.Current.At);
            }
        }
        else
        {
            View.SetActive(false);
        }
    }
}
