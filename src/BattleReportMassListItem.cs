/*
 * Shows one member of a mass march as a row: portrait, name, level, power, a side color and a
 * nested grid of that member's generals. Init must run before SetData, because it wires the grid's
 * cell callbacks to a reuse pool and those callbacks read the member that SetData stores. SetData
 * mirrors the layout when the side changes, fills the labels and reloads the grid.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleReportMassListItem : MonoBehaviour {
    public Color ATTACK_COLOR;
    public Color DEFENSE_COLOR;
    public int CENTER_AXIS_X = 690;

    public UISprite spritePortrait;
    public UILabel labelName;
    public UILabel labelLevel;
    public UISprite spritePower;
    public UILabel labelPower;
    public UISprite spriteColor;
    public GridView gridView;
    public MassSquadInfoItem itemTemplate;
    /// <summary>
    /// Cells the grid has handed back wait here for reuse; itemList records every cell ever
    /// instantiated, pooled or not.
    /// </summary>
    private Queue<MassSquadInfoItem> itemPool = new Queue<MassSquadInfoItem>();
    private List<MassSquadInfoItem> itemList = new List<MassSquadInfoItem>();

    /// <summary>
    /// Orientation the children are laid out in now. It starts at true, so the prefab layout counts
    /// as the attack layout and the first defense SetData mirrors it.
    /// </summary>
    private bool isAttack = true;
    private proto_structs.MassMarchMember massMember;

    public void Init() {
        itemTemplate.gameObject.SetActive(false);
        // The cell count is the member's general count, and massMember is only set in SetData, so
        // the grid must not query before then.
        gridView.getItemCountHandler = delegate() {
            return massMember.marchTeam.generalList.Count;
        };
        // A pooled cell is reused when there is one; otherwise the hidden template is cloned and
        // initialized once. Either way the cell is activated before the grid gets it.
        gridView.getItemHandler = delegate(int row, int col) {
            MassSquadInfoItem item = null;
            if (itemPool.Count > 0) {
                item = itemPool.Dequeue();
            } else {
                GameObject go = GameObject.Instantiate(itemTemplate.gameObject) as GameObject;
                item = go.GetComponent<MassSquadInfoItem>();
                item.Init();
                itemList.Add(item);
            }
            item.gameObject.SetActive(true);
            return item.gameObject;
        };
        gridView.returnItemHandler = delegate(GameObject go, int row, int col) {
            go.SetActive(false);
            MassSquadInfoItem item = go.GetComponent<MassSquadInfoItem>();
            itemPool.Enqueue(item);
        };
        gridView.updateItemDataHandler = delegate(GameObject go, int row, int col) {
            // The grid's row and column become a flat index into generalList, the same list the
            // count came from.
            int index = gridView.RowColToIndex(row, col);
            MassSquadInfoItem item = go.GetComponent<MassSquadInfoItem>();
            proto_structs.General info = massMember.marchTeam.generalList[index];
            item.SetData(true, info);
        };
    }

    public void SetData(proto_structs.MassMarchMember massMember, bool isAttack) {
        this.massMember = massMember;
        // Children are mirrored only when the side differs from the one this instance already
        // shows, so repeated calls with the same side leave positions alone.
        if (this.isAttack != isAttack) {
            DoTwist(spritePortrait.transform);
            DoTwist(labelName.transform);
            DoTwist(labelLevel.transform);
            DoTwist(spritePower.transform);
            DoTwist(labelPower.transform);
            DoTwist(spriteColor.transform);
            DoTwist(gridView.transform);

            this.isAttack = isAttack;
        }

        spritePortrait.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, massMember.playerInfo.rpPlayerInfo.playerIcon);
        labelName.text = massMember.playerInfo.rpPlayerInfo.playerName;
        labelLevel.text = massMember.playerInfo.rpPlayerInfo.playerLevel.ToString();
        labelPower.text = massMember.marchTeam.power.ToString();
        spriteColor.color = isAttack ? ATTACK_COLOR : DEFENSE_COLOR;
        gridView.ReloadData();
        gridView.GetComponentInChildren<BoxCollider>().enabled = false;
    }

    public void Dispose() {
        itemPool.Clear();
        itemList.Clear();
    }

    /// <summary>
    /// Mirrors a child across CENTER_AXIS_X, giving new x = 2*axis - x, shifted by the child's
    /// UIPanel width if it has one. With axis 690 and x 500, xOffset is 190 and x becomes 880; a
    /// 200-wide panel at 500 lands at 680 instead.
    /// </summary>
    private void DoTwist(Transform trans) {
        int width = 0;
        UIPanel panel = trans.GetComponent<UIPanel>();
        if (panel != null) {
            width = (int)panel.width;
        }
        int xOffset = CENTER_AXIS_X - (int)trans.localPosition.x;
        int addOffset = xOffset < 0 ? 1 : -1;
        trans.localPosition = new Vector3(CENTER_AXIS_X + xOffset + addOffset * width, trans.localPosition.y, trans.localPosition.z);

        // Labels swap left and right alignment; any other alignment is kept.
        UILabel label = trans.GetComponent<UILabel>();
        if (label != null) {
            if (label.alignment == NGUIText.Alignment.Left) {
                label.alignment = NGUIText.Alignment.Right;
            } else if (label.alignment == NGUIText.Alignment.Right) {
                label.alignment = NGUIText.Alignment.Left;
            }
        }
    }
}
