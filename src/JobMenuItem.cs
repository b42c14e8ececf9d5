/*
 * Shows one job slot: a count label tinted idle or busy, an icon chosen by job type, a fill sprite
 * for progress, and effects for idle capacity, free speed-up and finish. SetData stores the job id
 * and type. UpdateData then moves the fill on each tick. Both re-run the description and
 * progress-colour updates, which read the job and auto-building status from App.ProxyMgr. A click
 * passes the stored job id, possibly empty or null, to the handler given in Init.
 */
using System;
using UnityEngine;

public class JobMenuItem : MonoBehaviour
{
	public BoxCollider collider;
	public UILabel lblJobCount;
	public UILabel label_description_;
	public UISprite sprJobIcon;
	public UISprite sprPercent;
    public UISprite sprite_free_mask_;
	public GameObject goEffectFinish;
	public GameObject goEffectIdle;
	public GameObject goEffectFree;
	public Color colIdle;
	public Color colBusy;
    /// <summary>
    /// Full green with a small blue part (33/255 is about 0.13).
    /// </summary>
    public Color FREE_TEXT_COLOR = new Color(0f, 1f, 33.0f / 255.0f);
    public Color AUTO_TEXT_COLOR = Color.white;
    public Color AUTO_PROGRESS_COLOR = new Color(146.0f / 255.0f, 71.0f / 255.0f, 1f);
    public Color NORMAL_PROGRESS_COLOR = new Color(1f, 1f, 1f);

    private string mJobId;
    private JobVO.JobType job_type_;

	/// <summary>
	/// Receives mJobId on click; it may be null before SetData has run.
	/// </summary>
	protected Action<string> mHdlOnClicked;

	public void Init( Action<string> hdlOnClicked )
	{
		// Each call to Init adds one more OnClick subscription to the collider's listener.
		UIEventListener.Get( collider.gameObject ).onClick += OnClick;

		mHdlOnClicked = hdlOnClicked;

		label_description_.text = string.Empty;
		Utils.SetActive( goEffectFinish, false );
		Utils.SetActive( goEffectIdle, false );
		Utils.SetActive( goEffectFree, false );
        Utils.SetActive(label_description_.gameObject, true);
	}

    /// <summary>
    /// A free speed-up takes priority over the auto-build text, and the auto-build text applies
    /// only to building slots. With no job id, free_speed_up stays false.
    /// </summary>
    public void UpdateDescptionText()
    {
        bool free_speed_up = false;
        if (mJobId != null)
        {
            // A lookup that finds no job counts as having no free speed-up.
            JobVO job = App.ProxyMgr.JobProxy.GetJobByJobID(mJobId);
            free_speed_up = job != null && job.FreeSpeedup == true;
        }

        if (job_type_ == JobVO.JobType.Building)
        {
            if (free_speed_up)
            {
                label_description_.text = DI18n.T("button.free-speedup");
                label_description_.color = FREE_TEXT_COLOR;
                this.sprite_free_mask_.gameObject.SetActive(true);
            }
            else if (App.ProxyMgr.CityProxy.rp_auto_building_status_ != null &&
                     App.ProxyMgr.CityProxy.rp_auto_building_status_.enabled)
            {
                label_description_.text = DI18n.T("dialog.auto_build.job_auto");
                label_description_.color = AUTO_TEXT_COLOR;
                this.sprite_free_mask_.gameObject.SetActive(false);
            }
            else
            {
                // The text is cleared but the colour is left as it was.
                label_description_.text = string.Empty;
                this.sprite_free_mask_.gameObject.SetActive(false);
            }
        }
        else
        {
            if (free_speed_up)
            {
                label_description_.text = DI18n.T("button.free-speedup");
                label_description_.color = FREE_TEXT_COLOR;
                this.sprite_free_mask_.gameObject.SetActive(true);
            }
            else
            {
                label_description_.text = string.Empty;
                this.sprite_free_mask_.gameObject.SetActive(false);
            }
        }
    }

    public void UpdateProgressSpriteColor()
    {
        // Building slots turn the bar purple while auto-build is enabled; every other case resets
        // it to white.
        if (job_type_ == JobVO.JobType.Building &&
            App.ProxyMgr.CityProxy.rp_auto_building_status_ != null &&
            App.ProxyMgr.CityProxy.rp_auto_building_status_.enabled)
        {
            sprPercent.color = this.AUTO_PROGRESS_COLOR;
        }
        else
        {
            sprPercent.color = this.NORMAL_PROGRESS_COLOR;
        }
    }

	public void SetData( JobVO.JobType jobType, string jobId, int curCount, int maxCount )
	{
		mJobId = jobId;
		job_type_ = jobType;
		Utils.SetActive( lblJobCount.gameObject, true );

		Color color = Color.clear;
		// A slot is busy when a job id is set; a null or empty id means idle, which also hides the
		// progress bar and the free effect.
		bool busy = !string.IsNullOrEmpty( mJobId );

		if ( !busy )
		{
			Utils.SetActive( sprPercent.gameObject, false );
			color = colIdle;
			Utils.SetActive( goEffectFree, false );
		}
		else 
        {
			Utils.SetActive( sprPercent.gameObject, true );
			color = colBusy;
		}

		// The idle effect marks spare capacity. Counts of 1/2 show it and 2/2 hide it. Training
		// slots never show it.
		if ( jobType == JobVO.JobType.Training )
			Utils.SetActive( goEffectIdle, false );
		else
			Utils.SetActive( goEffectIdle, curCount < maxCount );

		// The colour prefix from Utils.ToHtmlColor tints the count text, which for curCount 1 and
		// maxCount 2 is followed by "1/2".
		lblJobCount.text = Utils.ToHtmlColor( color ) + curCount + "/" + maxCount; 
		// For the Building type the sprite name is "job_building".
		sprJobIcon.spriteName = "job_" + jobType.ToString().ToLower();
		sprJobIcon.MakePixelPerfect();

        UpdateDescptionText();
        UpdateProgressSpriteColor();
	}

	public void UpdateData( float percent, bool isFree )
	{
		// UISprite.fillAmount takes a value from 0 to 1, so percent is a fraction rather than
		// 0–100.
		sprPercent.fillAmount = percent;
		Utils.SetActive( goEffectFree, isFree );

        UpdateDescptionText();
        UpdateProgressSpriteColor();
	}

	public void ShowFinishEffect()
	{
		Utils.SetActive( goEffectFinish, true );
		Utils.ShowEffect( goEffectFinish, false );
	}

	public void OnClick( GameObject obj )
	{
		if ( mHdlOnClicked != null )
			mHdlOnClicked( mJobId );
	}
}
