/*
 * Reward grid with one claim button. Init installs the grid callbacks, SetData turns each Reward
 * into a DropItemVO and redraws, and a click forwards to the callback set through ClaimClkFunc.
 * Grid cells are pooled clones of a template, filled by DropItem. Init must run before SetData so
 * the grid has its handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

public class CommonRewardCollectDialog : GUIDialog
{
    public UIButton btnClickButton;
    public UILabel lblButtonText;
    public GridView gridRewards;
    public GameObject itemTmp;
    private System.Action mOnClaimClickFunc;

    private List<DropItemVO> voList = new List<DropItemVO>();
    private Queue<GameObject> _pool = new Queue<GameObject>();
    
    public void Init()
    {
        gridRewards.getItemCountHandler = () => { return voList.Count; };
        
        gridRewards.getItemHandler = (int row, int col) =>
        {
            GameObject res;
            if (_pool.Count > 0)
            {
                res = _pool.Dequeue();
            }
            else
            {
                res = Instantiate(itemTmp);
            }
            Utils.SetActive(res, true);
            return res;
        };

        gridRewards.returnItemHandler = (GameObject item, int row, int col) =>
        {
            // Returned cells are only queued; getItemHandler activates them again when they are
            // reused.
            _pool.Enqueue(item);
        };

        gridRewards.updateItemDataHandler = (GameObject item, int row, int col) =>
        {
            // Converts the cell's row and column into the flat index into voList.
            int index = gridRewards.RowColToIndex(row, col);
            DropItem node = item.GetComponent<DropItem>();
            node.SetData(voList[index]);
        };
    }


    public void SetData(Reward[] rewards)
    {
        // Clearing first means each call replaces the previous rewards instead of adding to them.
        voList.Clear();
        for (int i = 0; i < rewards.Length; ++i)
        {
            voList.Add(DropItemVO.CreatDropItemVO(rewards[i], DropItemVO.DropStyle.CountBelowIcon, true, false));
        }
        gridRewards.ReloadData();
        gridRewards.ResetPosition();
    }

    public void OnClaimBtnClicked()
    {
        if (mOnClaimClickFunc != null)
        {
            mOnClaimClickFunc();
        }
    }


    public Action ClaimClkFunc
    {
        get { return mOnClaimClickFunc; }
        set { mOnClaimClickFunc = value; }
    }
}

/// <summary>
/// Open parameter for CommonRewardCollectMediator; ClaimState is matched against the strings
/// "Claimed", "CanClaim" and "CantClaim".
/// </summary>
public class CommonRewardOpenParam
{
    public Reward[] mRewardList;
    public string ClaimState;
    public Action OnCollectFunc;
}
