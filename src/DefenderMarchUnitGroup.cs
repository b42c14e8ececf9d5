/*
 * Lays out ten squad slots for one defending team in two rows of five and fills each one from a
 * DefTeam by squad position. The slots are built once, on the first SetData. indexDic maps a squad
 * position to its slot, and positions are numbered bottom row first. Positions reported locked by
 * the march-team proxy are hidden. A null team shows power 0 and every unlocked slot as empty.
 */
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

public class DefenderMarchUnitGroup : MonoBehaviour
{
    public float unitWidth = 160f;
    public float unitHeight = 275f;
    public const int unitNumPerRow = 5;

    public const int defaultUnitCount = 10;

    public GameObject unitTemplate;
    public GameObject unitsAnchor;
    public UILabel lblPower;

    private List<GameObject> unitGroupObjects;

    /// <summary>
    /// Maps a squad position (0–9) to an index in unitGroupObjects.
    /// </summary>
    private Dictionary<int, int> indexDic;

    public void SetData(DefTeam teamInfo)
    {
        // Locked positions are fetched again on each call, so slots that locked or unlocked since
        // they were built are shown or hidden correctly.
        List<int> lockedPositions = App.ProxyMgr.MarchTeamProxy.GetLockedSquadPosition();
        if (unitGroupObjects == null)
        {
            InitMarchTeam();
        }
        string power = null;
        if (teamInfo != null)
        {
            power = teamInfo.power.ToString();
        }
        else
        {
            power = "0";
        }

        lblPower.text = DI18n.T("common.team_power") + ":" + power;

        for (int pos = 0; pos < defaultUnitCount; pos++)
        {
            var isLocked = lockedPositions.Contains(pos);
            var index = indexDic[pos];
            var squadObj = unitGroupObjects[index];
            if (isLocked == false)
            {
                squadObj.SetActive(true);
                UnitGroupInfo units = null;
                SimpleUnit orignData = null;
                SimpleUnit curData = null;
                if (teamInfo != null)
                {
                    // The unit group, initial data and current data are each looked up by
                    // position. A slot is filled only when a unit group exists for it; otherwise
                    // it shows as empty.
                    units = teamInfo.units.Find(g => g.pos == pos);
                    orignData = teamInfo.initData.Find(g => g.pos == pos);
                    curData = teamInfo.currentData.Find(g => g.pos == pos);
                }
                if (units != null)
                {
                    squadObj.GetComponent<DefenderMarchUnit>().SetData(units, orignData, curData);
                }
                else
                {
                    squadObj.GetComponent<DefenderMarchUnit>().SetEmpty();
                }                
            }
            else
            {
                squadObj.SetActive(false);
            }
        }

    }

    private void InitMarchTeam()
    {
        List<int> lockedPositions = App.ProxyMgr.MarchTeamProxy.GetLockedSquadPosition();
        unitGroupObjects = new List<GameObject>();
        indexDic = new Dictionary<int, int>();
        Utils.DestroyAllChildren(unitsAnchor);

        int row = 2;
        int flagIndex = 0;
        for (int i = 0; i < defaultUnitCount; i++)
        {
            GameObject item = GameObject.Instantiate(unitTemplate) as GameObject;
            Utils.AddChildAndReset(unitsAnchor, item);

            // The 1-based row of slot i: i 0–4 gives 1 and i 5–9 gives 2. Row 1 sits at y 0, row 2
            // one unitHeight below, and x is the column times unitWidth.
            flagIndex = (i + 1) / unitNumPerRow + ((i + 1) % unitNumPerRow > 0 ? 1 : 0);
            float tempHeight = -(flagIndex - 1) * unitHeight;
            float tempWidth = (i - (flagIndex - 1) * unitNumPerRow) * unitWidth;
            item.transform.localPosition = new Vector3(tempWidth, tempHeight, 0);

            // The top row holds positions 5–9 and the bottom row 0–4. Example: i = 7 is in row 2,
            // so its position is (2−2)·5 + 2 = 2.
            int tempIndex = (row - flagIndex) * unitNumPerRow + i % unitNumPerRow;
            if (lockedPositions.Contains(tempIndex))
            {
                item.SetActive(false);
            }
            else
            {
                item.SetActive(true);
            }
            // Each position appears exactly once, so SetData can index indexDic for every position
            // from 0 to 9.
            indexDic.Add(tempIndex, i);
            unitGroupObjects.Add(item);
        }
    }


    void OnDestroy()
    {
        // Only the list is emptied; the slot objects belong to unitsAnchor.
        if (unitGroupObjects != null)
        {
            unitGroupObjects.Clear();
        }
    }
}
