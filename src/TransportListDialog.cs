/*
 * Shows the player's transport jobs in a virtualised ListView. Init sets the list handlers: rows
 * come from a pool queue or are cloned from the hidden template, their buttons are bound to this
 * dialog, and returned rows are hidden and queued again. itemList holds the rows currently in use.
 * SetData reloads the jobs from the job proxy, and a coroutine updates the progress of active rows
 * every half second, reloading when a job has finished. Clicks go up through CallbackSpeedUp and
 * CallbackJump, which the mediator sets before Init.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class TransportListDialog : GUIDialog
{
    //--------------------------------------------------------------------------
    // fields
    //--------------------------------------------------------------------------

    #region Field

    public System.Action<JobVO> CallbackSpeedUp;
    public System.Action<string> CallbackJump;

	public UILabel lableTitle;
	public TransportListItem itemTemplate;
    public ListView listView;

    JobProxy jobProxy;

    /// <summary>
    /// Hidden rows kept for reuse by getItemHandler.
    /// </summary>
    Queue<TransportListItem> mItemPool = new Queue<TransportListItem>();

    /// <summary>
    /// One WaitForSeconds object reused on every pass of the coroutine.
    /// </summary>
    readonly WaitForSeconds DELAY = new WaitForSeconds(0.5f); //500ms更新一次

    public float itemHeight = 200;

    /// <summary>
    /// Rows currently handed out to the list. SlowUpdate walks it, and returnItemHandler removes
    /// rows from it.
    /// </summary>
    List<TransportListItem> itemList = new List<TransportListItem>();
    List<JobVO> transportJobList = new List<JobVO>();

    Coroutine slowUpdateCoroutine;

    #endregion

    //--------------------------------------------------------------------------
    // public methods
    //--------------------------------------------------------------------------

    #region Public

    /// <summary>
    /// 刷新当前列表
    /// </summary>
    public void Init()
    {

		jobProxy = App.ProxyMgr.JobProxy;
		
		lableTitle.text = DI18n.T("button.transport");
		
        // The template is only cloned and is never shown as a row.
        itemTemplate.gameObject.SetActive(false);
        listView.getItemHandler = delegate(int index)
        {
            TransportListItem item = null;

            if (mItemPool.Count > 0)
            {
                item = mItemPool.Dequeue();
            }
            else
            {
                item = GameObject.Instantiate(itemTemplate.gameObject).GetComponent<TransportListItem>();
            }
            item.gameObject.SetActive(true);
            itemList.Add(item);
            // The handlers are assigned with =, not +=, so reused rows do not pile up listeners.
            UIEventListener.Get(item.buttonAccelrate.gameObject).onClick = OnSpeedUpClick;
            UIEventListener.Get(item.buttonJump.gameObject).onClick = OnJumpClick;

            return item.gameObject;
        };

        listView.getItemHeightHandler = delegate(int index)
        {
            return itemHeight;
        };


        listView.returnItemHandler = delegate(GameObject obj, int index)
        {
            obj.SetActive(false);
            TransportListItem item = obj.GetComponent<TransportListItem>();
            itemList.Remove(item);
            mItemPool.Enqueue(item);
        };

        listView.getItemCountHandler = delegate()
        {
            return transportJobList.Count;
        };


        // Row index i shows transportJobList[i]. getItemCountHandler bounds the list by that same
        // count.
        listView.updateItemDataHandler = delegate(GameObject obj, int index)
        {
            TransportListItem item = obj.GetComponent<TransportListItem>();
            JobVO jobVO = transportJobList[index];
            item.SetData(jobVO);
        };
		
        // Runs until Dispose stops it.
        slowUpdateCoroutine = StartCoroutine(SlowUpdate());
    }

    public void Dispose()
    {
        if (slowUpdateCoroutine != null)
        {
            StopCoroutine(slowUpdateCoroutine);
            slowUpdateCoroutine = null;
        }
    }

    /// <summary>
    /// 设置当前界面的数据
    /// </summary>
    public void SetData()
    {
        // Replaces the list with the proxy's current transport jobs and rebuilds the visible rows.
        transportJobList = jobProxy.GetJobsByType(JobVO.JobType.Transport);
        listView.ReloadData();
    }


    #endregion

    IEnumerator SlowUpdate()
    {
        while (true )
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                TransportListItem item = itemList[i];
                if (item.gameObject.activeSelf)
                {
                    item.UpdateProgress();

                    //如果有时间小于0就刷新列表
                    if (item.Job.HasFinish)
                    {
                        SetData();
                    }
                }
            }

            yield return DELAY;
        }


    }


    void OnSpeedUpClick(GameObject go)
    {
        TransportListItem item = go.GetComponentInParent<TransportListItem>();
        JobVO jobVO = item.Job;
        // The mediator must have set this callback before any click arrives.
        CallbackSpeedUp(jobVO);
    }

    void OnJumpClick(GameObject go)
    {
        TransportListItem item = go.GetComponentInParent<TransportListItem>();
        JobVO jobVO = item.Job;

        //搜索行军
        CallbackJump(jobVO.JobID);
    }

}
