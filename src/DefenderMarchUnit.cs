/*
 * Shows one squad slot in one of three states: unknown, known with squad details, or empty. Each
 * setter activates exactly one of the three objects.
 */
using proto_structs;
using UnityEngine;

public class DefenderMarchUnit : MonoBehaviour
{
	public GameObject goUnknown;
	public GameObject goKnown;
	public GameObject goEmpty;

	public MassSquadInfoItem2 squadItem;

	public void SetUnknown(bool unknown)
	{
		goUnknown.SetActive(unknown);
		goKnown.SetActive(!unknown);
		goEmpty.SetActive(false);
	}
	public void SetEmpty()
	{
		goUnknown.SetActive(false);
		goKnown.SetActive(false);
		goEmpty.SetActive(true);
	}
	public void SetData(UnitGroupInfo units, SimpleUnit initData, SimpleUnit curData)
	{
		// Switches to the known state before the squad item is initialised and filled.
		SetUnknown(false);
		squadItem.Init();
		squadItem.SetData(true, units, initData, curData);
	}
}
