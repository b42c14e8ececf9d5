/*
 * Abstract base for screen-space markers over buildings. Subclasses supply Init, Cleanup and
 * SyncPosition, while Awake records the depth of every child widget, inactive ones included, so
 * SetDepth can offset from those originals.
 */
using UnityEngine;

public abstract class HUD : MonoBehaviour
{
	public delegate Vector3 PositionProvider(Vector3 worldPos, Vector2 screenPos);

	protected UIWidget[] widgets;
	protected int[] origDepths;

	public abstract void Init(object obj);
	public abstract void Cleanup();

	public virtual void SetData(object data) { }

	public abstract void SyncPosition();

	/// <summary>
	/// The default only toggles the GameObject when the value actually changes.
	/// </summary>
	public virtual bool Visible
	{
		get { return gameObject.activeSelf; }
		set
		{
			if (gameObject.activeSelf != value)
			{
				gameObject.SetActive(value);
			}
		}
	}

	public virtual void UpdateSelf()
	{
	}

	public virtual void SetDragging(bool isDragging)
	{
	}

	void Awake()
	{
		widgets = gameObject.GetComponentsInChildren<UIWidget>(true);
		origDepths = new int[widgets.Length];
		for (int i = 0; i < widgets.Length; ++i)
		{
			origDepths[i] = widgets[i].depth;
		}
	}

	public void SetDepth(int depth)
	{
		// Adding to origDepths instead of the current depth means repeated calls do not
		// accumulate.
		for (int i = 0, j = widgets.Length; i < j; ++i)
		{
			widgets[i].depth = origDepths[i] + depth;
			// when ChangeDepth, it will not SetDirty immediately, so Text may being two
			// widgets usingactual depth in the frame.
			widgets[i].SetDirty();
		}
	}
}
