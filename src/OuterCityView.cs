using UnityEngine;

/// <summary>
/// The view of one of the player's outer cities, as CityView is of the main city: the index of
/// the city it shows, its camera and the manager of its buildings. SceneOuterCity sets the index
/// it is entered with.
/// </summary>
public class OuterCityView : MonoBehaviour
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

    private void Awake()
    {
        Current = this;
        buildingManager = new BuildingManager(BuildingsRoot, resColloctAnim, CityCamera);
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
