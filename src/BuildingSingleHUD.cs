using UnityEngine;

/// <summary>
/// Shows a HUD for a single building.
/// </summary>
public class BuildingSingleHUD : HUD
{
	/// <summary>
	/// Init argument.
	/// </summary>
	public class Arg
	{
		/// <summary>
		/// The CBS.
		/// </summary>
		public CityBuildingSlot cbs;
		
		/// <summary>
		/// The position from which we calculate the HUD's screen position.
		/// </summary>
		public Vector2 screenOffset;
		
		/// <summary>
		/// The position provider.
		/// </summary>
		public PositionProvider provider;

		/// <summary>
		/// The prefered hud mount.
		/// </summary>
		public PreferedMount preferedMount;
	}

	/// <summary>
	/// UNKNOWN, and any mount whose object is missing, fall back to the building root.
	/// </summary>
	public enum PreferedMount
	{
		UNKNOWN = -1,
		LEVEL_BOARD = 0,
		COLLIDER_CENTER = 1,
		ROOT_POSITION = 2,
		SPECIFIED_MOUNT_POINT = 3,
		SPECIFIED_MOUNT_POINT2 = 4,
	}
	
	/// <summary>
	/// The init argument.
	/// </summary>
	protected Arg arg;
	
	/// <summary>
	/// Init the specified obj.
	/// </summary>
	/// <param name='obj'>
	/// Init argument s.
	/// </param>
	public override void Init (object obj)
	{
		this.arg = obj as Arg;
		Utils.AssertNotNull(this.arg);
	}
	
	/// <summary>
	/// Cleanup this instance.
	/// </summary>
	public override void Cleanup ()
	{
		this.arg = null;
	}
	
	/// <summary>
	/// Syncs the HUD's position to the provided BuildingObject.
	/// </summary>
	public override void SyncPosition()
	{
		Utils.AssertNotNull(this.arg);
		CityBuilding building = this.arg.cbs.building;
		// With no building, the position is left unchanged.
		if (null == building) {
			return;
		}
		
		Vector3 screenPos = Vector3.zero;
        // Only LEVEL_BOARD and COLLIDER_CENTER apply screenOffset. Mount points and the root use a
        // zero offset.
        if (arg.preferedMount == PreferedMount.LEVEL_BOARD && null != building.lblLevel)
		{
			screenPos = this.arg.provider(building.lblLevel.transform.position, this.arg.screenOffset);
		} 
		else if (arg.preferedMount == PreferedMount.COLLIDER_CENTER && null != building.collider)
		{
			screenPos = this.arg.provider(building.collider.transform.position, this.arg.screenOffset);
		}
		else if (arg.preferedMount == PreferedMount.SPECIFIED_MOUNT_POINT && null != building.HUDMountPoint)
		{
			screenPos = this.arg.provider(building.HUDMountPoint.transform.position, Vector2.zero);
		}
		else if (arg.preferedMount == PreferedMount.SPECIFIED_MOUNT_POINT2 && null != building.HUDMountPoint2)
		{
			screenPos = this.arg.provider(building.HUDMountPoint2.transform.position, Vector2.zero);
		}
		else if (arg.preferedMount == PreferedMount.ROOT_POSITION)
		{
			screenPos = this.arg.provider(building.transform.position, Vector2.zero);
		}
		else {
			screenPos = this.arg.provider(building.transform.position, Vector2.zero);
		}
		this.gameObject.transform.position = screenPos;
		// Local z is forced to 0 after placement.
		this.gameObject.transform.SetLocalZ(0f);
	}
}
