/*
 * Builds a sliding strip of three job slots (building, research, training) by cloning one hidden
 * template into a grid. Clicks on a slot go to the matching public hdlOn…Clicked delegate, and
 * nothing happens if that delegate is unassigned. Callers push counts, progress and a finish
 * effect to a slot chosen by job type through GetJobMenu. InitMenu must run before any of these
 * calls, because it creates the items GetJobMenu returns and the item fields stay null until then.
 */
using System;
using UnityEngine;

public class JobMenu : ChromeIconsMenu
{
	public UIGrid grid;
	public JobMenuItem JobTemplate;

	[HideInInspector]
	public JobMenuItem mBuildingJob;
	private JobMenuItem mResearchJob;
	private JobMenuItem mTrainingJob;

	public Action<string> hdlOnBuildingClicked;
	public Action<string> hdlOnResearchClicked;
	public Action<string> hdlOnTrainingClicked;

	#region Inherit from ChromeIconsMenu

	public override void InitMenu( Chrome chrome )
	{
		base.InitMenu( chrome );

		// The template stays inactive so that only the three clones appear in the grid.
		Utils.SetActive( JobTemplate.gameObject, false );

		mBuildingJob = CreateMenuItem( OnBuildingClicked );
		mResearchJob = CreateMenuItem( OnResearchClicked );
		mTrainingJob = CreateMenuItem( OnTrainingClicked );

		Utils.AddChildAndReset( grid.gameObject, mBuildingJob.gameObject );
		Utils.AddChildAndReset( grid.gameObject, mResearchJob.gameObject );
		Utils.AddChildAndReset( grid.gameObject, mTrainingJob.gameObject );

		GUIAnchor anchor = GetComponent<GUIAnchor>();
		float h = anchor.Height;
		float x = anchor.Position.x;

		// Opening slides the menu from y = -h up to y = 0 and closing reverses it, with x held
		// fixed; for a height of 80 the open path runs from (x, -80) to (x, 0).
		openingAnim = new GUIAnchorSlideAnimation( Utils.GetLayoutFromGUIView( this ),
													new Vector2( x, -h ),
													new Vector2( x, 0f ), openDuration );

		closingAnim = new GUIAnchorSlideAnimation( Utils.GetLayoutFromGUIView( this ),
													new Vector2( x, 0f ),
													new Vector2( x, -h ), closeDuration );
	}

	#endregion

	private JobMenuItem CreateMenuItem( Action<string> hdlOnClicked )
	{
		// Each clone is activated after instantiation because the template it copies was
		// deactivated above.
		JobMenuItem item = Instantiate<JobMenuItem>( JobTemplate );
		Utils.SetActive( item.gameObject, true );

		item.Init( hdlOnClicked );

		return item;
	}

	/// <summary>
	/// A locked job type hides its slot, and Reposition then closes the gap so the visible slots
	/// sit together.
	/// </summary>
	public void SetJobInfo( JobVO.JobType type, bool hasUnlock, string jobId, int curCount, int maxCount )
	{
		JobMenuItem jobItem = GetJobMenu( type );

		if ( hasUnlock )
		{
			jobItem.gameObject.SetActive( true );
			jobItem.SetData( type,
							 jobId,
							 curCount,
							 maxCount );
		}
		else
		{
			jobItem.gameObject.SetActive( false );
		}

		grid.Reposition();
	}

	public void UpdateJobInfo( JobVO.JobType type, float percent, bool isFree )
	{
		JobMenuItem jobItem = GetJobMenu( type );
		jobItem.UpdateData( percent, isFree );
	}

	public void ShowFinishEffect( JobVO.JobType type )
	{
		JobMenuItem jobItem = GetJobMenu( type );
		jobItem.ShowFinishEffect();
	}

	protected JobMenuItem GetJobMenu( JobVO.JobType type )
	{
		JobMenuItem job = null;

		switch( type )
		{
			case JobVO.JobType.Building : job = mBuildingJob; break;
			case JobVO.JobType.Training : job = mTrainingJob; break;
			case JobVO.JobType.Research	: job = mResearchJob; break;
			// Any type outside these three throws, so callers must pass only Building, Training or
			// Research.
			default : throw new System.ArgumentOutOfRangeException( "type" );
		}

		return job;
	}

	/// <summary>
	/// The three forwarders receive the job id stored in the clicked item, which is empty when that
	/// slot has no job.
	/// </summary>
	private void OnBuildingClicked( string jobId )
	{
		if( hdlOnBuildingClicked != null )
			hdlOnBuildingClicked( jobId );
	}

	private void OnResearchClicked( string jobId )
	{
		if (hdlOnResearchClicked != null)
			hdlOnResearchClicked( jobId );
	}

	private void OnTrainingClicked( string jobId )
	{
		if(hdlOnTrainingClicked != null)
			hdlOnTrainingClicked( jobId );
	}
}
