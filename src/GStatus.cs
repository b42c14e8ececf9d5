/// <summary>
/// Base for the top-level states that GStatusMgr drives. Init stores the manager and calls OnInit,
/// where subclasses register their listeners. Destroy unregisters all of them before OnDestroy
/// runs, and Enter and Exit forward to overridable hooks.
/// </summary>
public abstract class GStatus : GBaseStatus
{
	protected GStatusMgr mStatusMgr;

	public abstract GStatusId StatusId { get; }

	public void Init (GStatusMgr mgr)
	{
		mStatusMgr = mgr;
		OnInit ();
	}

	public void Exit (GStatusId newStatusId)
	{
		OnExit (newStatusId);
	}

	public void Enter (GStatusId lastStatusId, object param = null)
	{
		OnEnter (lastStatusId, null);
	}

	public void Destroy ()
	{
		ClearListener ();
		OnDestroy ();
	}

	public virtual void OnInit ()
	{
	}

	public virtual void OnDestroy ()
	{
	}

	public virtual void OnExit (GStatusId newStatusId)
	{
	}

	public virtual void OnEnter (GStatusId lastStatusId, object param = null)
	{
	}

	public virtual void Update ()
	{
	}
}
