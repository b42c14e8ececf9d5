/*
 * Drives one camp's player list. Init wires the ListView callbacks to pooled
 * CapitalWarBattleListItem objects, SetData swaps in a camp and reloads the list, and DoUpdate
 * ticks every item currently spawned. Init must run before SetData, because the installed handlers
 * read vo and the prefab.
 */
using UnityEngine;
using proto_structs;

public class CapitalWarBattleInfoList : MonoBehaviour
{
	public CapitalWarBattleDialog viewRef;
	public ListView lsvPlayers;
	public CapitalWarBattleListItem pfbListItem;
	public UILabel lblCampName;

	private CapitalWarCamp vo;

	/// <summary>
	/// Starts as an empty lambda so it can be called when the list has no items. Each item adds its
	/// DoUpdate when spawned and removes it when returned to the pool.
	/// </summary>
	private System.Action updateDelegate = () => { };

	public void OnOpen()
	{
	}

	public void Init(Color colorSide)
	{
		lblCampName.color = colorSide;

		lsvPlayers.getItemHandler = (int idx) =>
		{
			GameObject goItem = App.GameObjectPool.SpawnGo(pfbListItem.gameObject, null);
			goItem.SetActive(true);
			updateDelegate += goItem.GetComponent<CapitalWarBattleListItem>().DoUpdate;
			return goItem;
		};

		lsvPlayers.returnItemHandler = (GameObject go, int idx) =>
		{
			updateDelegate -= go.GetComponent<CapitalWarBattleListItem>().DoUpdate;
			go.SetActive(false);
			App.GameObjectPool.RecycleGo(pfbListItem.name, go);
		};

		lsvPlayers.getItemCountHandler = () => { return vo != null ? vo.units.Count : 0; };

		lsvPlayers.getItemHeightHandler = (int idx) =>
		{
			return pfbListItem.Height;
		};

		lsvPlayers.updateItemDataHandler = (GameObject go, int idx) =>
		{
			var bli = go.GetComponent<CapitalWarBattleListItem>();
			Utils.AssertNotNull(bli);
			bli.SetData(vo.units[idx], colorSide, viewRef.colorSelf, viewRef.colorCommonText, viewRef.colorPlayerPower);
		};
	}

	public void SetData(bool isDefense, CapitalWarCamp campData)
	{
		vo = campData;
		lsvPlayers.ReloadData();
	}

	public void DoUpdate()
	{
		updateDelegate();
	}
}
