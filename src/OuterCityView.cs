using UnityEngine;

/// <summary>
/// The view of one of the player's outer cities, as CityView is of the main city: the index of
/// the city it shows, its camera, the manager of its buildings and the taps on them, and the focus
/// on a slot and the click on it that the building list posts. SceneOuterCity sets the index it is
/// entered with.
/// </summary>
public class OuterCityView : MonoBehaviour, EventKit.IEventListener
{
    public Transform BuildingsRoot;
    public ResourceCollectionGroup resColloctAnim;
    public Camera CityCamera;
    [HideInInspector]
    public BuildingManager buildingManager;
    [HideInInspector]
    public int outerCityIndex;
    /// <summary>
    /// Set in Awake, cleared when the view goes.
    /// </summary>
    public static OuterCityView Current;
    private CityViewInteractive cityviewInteractive;

    private void Awake()
    {
        Current = this;
        buildingManager = new BuildingManager(BuildingsRoot, resColloctAnim, CityCamera);
        cityviewInteractive = new CityViewInteractive(CityCamera, buildingManager);
    }

    private void OnEnable()
    {
        App.EventMgr.Register(EventId.CityViewInteractiveFocusToSlot, this);
        App.EventMgr.Register(EventId.CityViewInteractiveClickTheSlot, this);
    }

    private void OnDisable()
    {
        App.EventMgr.Remove(EventId.CityViewInteractiveFocusToSlot, this);
        App.EventMgr.Remove(EventId.CityViewInteractiveClickTheSlot, this);
    }

    public void OnEvent(EventId eventId, object param)
    {
        if (eventId == EventId.CityViewInteractiveFocusToSlot)
        {
            cityviewInteractive.FocusToSlot((uint)param);
        }
        else
        {
            cityviewInteractive.ClickTheSlot((int)param);
        }
    }

    private void LateUpdate()
    {
        cityviewInteractive.LateUpdate();
        buildingManager.Update();
    }

    private void OnDestroy()
    {
        if (Current == this)
        {
            Current = null;
        }
    }

    public CityBuildingSlot GetSlot(uint slotId)
    {
        return buildingManager.GetSlot((int)slotId);
    }
}
