/*
 * One row of the transport list. SetData stores the job, fills the name, coordinates and button
 * text from the march with the same ID, and then draws the progress. The dialog's coroutine calls
 * UpdateProgress again every half second.
 */
using UnityEngine;

public class TransportListItem : MonoBehaviour
{
    //------------------------------------------------------------------------------
    // fields
    //------------------------------------------------------------------------------

    #region Fields 字段

    public UILabel labelName;
    public UILabel labelCoordinate;
    public LoadTexture textureIcon;
    public UIProgressBar progressTransport;
    public UILabel labelRemainingTime;
    public UIButton buttonAccelrate;
    public UIButton buttonJump;
    public UILabel lbBtnAccelrate;

    JobVO jobVO;
    #endregion


    //------------------------------------------------------------------------------
    // public methods
    //------------------------------------------------------------------------------

    #region Public Methods

    /// <summary>
    /// Sets the data.
    /// </summary>
    /// <param name="jobVO">Job VO.</param>
    public void SetData(JobVO jobVO)
    {
        this.jobVO = jobVO;
        // The march is looked up by the job ID, so a transport job's ID is also its march ID.
        MarchVO marchVO = App.ProxyMgr.MarchProxy.GetMarchByMarchId(jobVO.JobID);
        // The name reads orientation, a colon, the target player's name, then the castle suffix.
        labelName.text = string.Format("{0}:{1}{2}",marchVO.GetOrientationDesc(), marchVO.MarchInfo.pvpTargetInfo.rpPlayerInfo.playerName, DI18n.T("common.player_castle"));

		labelCoordinate.text = marchVO.dst.ToString();
		
		lbBtnAccelrate.text = DI18n.T("button.speedup");

        UpdateProgress();
    }

    public JobVO Job { get { return jobVO; } }

    public void UpdateProgress()
    {
        // The bar shows the fraction of time remaining; for example, 30 of 120 seconds left gives
        // 0.25. The 1.0F makes the division a float division.
        progressTransport.value = jobVO.TimeRemain * 1.0F / jobVO.Duration;
        labelRemainingTime.text = TimeFormatter.FormatH2M2S2Trim(jobVO.TimeRemain);
    }

    #endregion
}
