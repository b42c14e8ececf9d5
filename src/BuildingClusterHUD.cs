using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows HUD for multiple buildings.
/// </summary>
public class BuildingClusterHUD : HUD
{
	/// <summary>
	/// Init argument.
	/// </summary>
	public class Arg
	{
		/// <summary>
		/// The CBS list.
		/// </summary>
		public List<CityBuildingSlot> cbsList;
		
		/// <summary>
		/// The position from which we calculate the HUD's screen position.
		/// </summary>
		public Vector2 screenOffset;
		
		/// <summary>
		/// The position provider.
		/// </summary>
		public PositionProvider provider;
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
	/// Syncs the HUD	 position to the provided BuildingObject.
	/// </summary>
	public override void SyncPosition()
	{
		Utils.AssertNotNull(this.arg);
		// At least one slot is required.
		Utils.Assert(this.arg.cbsList.Count > 0);
		
		Vector3 avgScreenPos = new Vector3();
		int builtCount = 0;
		foreach (CityBuildingSlot cbs in this.arg.cbsList)
		{
			CityBuilding building = cbs.building;
			// Slots without a building add nothing to the sum.
			if (null == building)
			{
				continue;
			}

			// The provider is always called with a zero offset here.
			avgScreenPos += this.arg.provider(building.transform.position, Vector2.zero);
			builtCount++;
		}

		// The sum is divided by the count of built slots. Buildings at screen x 100 and 300 give 200.
		if (builtCount > 0)
		{
			avgScreenPos /= (float)builtCount;
		}
		this.gameObject.transform.position = avgScreenPos;
		// Local z is forced to 0 after placement.
		this.gameObject.transform.SetLocalZ(0f);
	}
}
