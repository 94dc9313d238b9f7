// Stand-in for the NGUI library (nothing is drawn): the grid (lays out its children), the scroll view and
// the progress bar / slider / scroll bar, which only hold their values.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public delegate void OnReposition();
	public enum Arrangement { Horizontal, Vertical }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool animateSmoothly = false;
	public bool hideInactive = true;
	public bool keepWithinPanel = false;
	[NonSerialized] public OnReposition onReposition;
	[NonSerialized] public Comparison<Transform> onCustomSort;

	[NonSerialized] bool mReposition = false;

	public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

	// The children in order (only the active ones when hideInactive), sorted as `sorting` says.
	public BetterList<Transform> GetChildList()
	{
		Transform myTrans = transform;
		BetterList<Transform> list = new BetterList<Transform>();
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (!hideInactive || (t != null && NGUITools.GetActive(t.gameObject))) list.Add(t);
		}
		if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		else if (sorting == Sorting.Horizontal) list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else if (sorting == Sorting.Vertical) list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		else if (sorting == Sorting.Custom && onCustomSort != null) list.Sort((a, b) => onCustomSort(a, b));
		return list;
	}

	public Transform GetChild(int index)
	{
		BetterList<Transform> list = GetChildList();
		return index < list.size ? list[index] : null;
	}

	protected virtual void Start()
	{
		Reposition();
		enabled = false;
	}

	protected virtual void Update()
	{
		if (mReposition) Reposition();
		enabled = false;
	}

	// Puts the children in rows (Horizontal) or columns (Vertical) of maxPerLine cells, from the top left.
	public virtual void Reposition()
	{
		mReposition = false;
		BetterList<Transform> list = GetChildList();
		int x = 0, y = 0;
		for (int i = 0; i < list.size; ++i)
		{
			Transform t = list[i];
			float z = t.localPosition.z;
			// Positions are set at once here. NGUI's grid also springs children into place when
			// animateSmoothly is set and keeps them inside the panel when keepWithinPanel is set;
			// this stub ignores both.
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
		if (onReposition != null) onReposition();
	}
}

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }

	public Movement movement = Movement.Horizontal;
	public UIProgressBar horizontalScrollBar;
	public UIProgressBar verticalScrollBar;

	// Scrolled amount 0..1 on each axis (the content is not moved: nothing is drawn).
	[NonSerialized] public Vector2 dragAmount = Vector2.zero;

	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		dragAmount = new Vector2(Mathf.Clamp01(x), Mathf.Clamp01(y));
		if (updateScrollbars) UpdateScrollbars(false);
	}

	public void ResetPosition() { SetDragAmount(0f, 0f, true); }

	public void UpdatePosition() { }

	public void UpdateScrollbars(bool recalculateBounds)
	{
		if (horizontalScrollBar != null) horizontalScrollBar.value = dragAmount.x;
		if (verticalScrollBar != null) verticalScrollBar.value = dragAmount.y;
	}

	// Takes the scroll bars' values as the scrolled amount.
	public void OnScrollBar()
	{
		float x = horizontalScrollBar != null ? horizontalScrollBar.value : dragAmount.x;
		float y = verticalScrollBar != null ? verticalScrollBar.value : dragAmount.y;
		SetDragAmount(x, y, false);
	}
}

public class UIProgressBar : MonoBehaviour
{
	public enum FillDirection { LeftToRight, RightToLeft, BottomToTop, TopToBottom }

	public static UIProgressBar current;

	public UIWidget foregroundWidget;
	public UIWidget backgroundWidget;
	public Transform thumb;
	public FillDirection fillDirection = FillDirection.LeftToRight;
	public int numberOfSteps = 0;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected float mValue = 1f;

	public float value
	{
		get { return numberOfSteps > 1 ? Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1) : mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (mValue == v) return;
			float before = this.value;
			mValue = v;
			if (before == this.value) return;
			ForceUpdate();
			if (current == null && NGUITools.GetActive(this))
			{
				current = this;
				try { EventDelegate.Execute(onChange); }
				finally { current = null; }
			}
		}
	}

	// A filled foreground sprite shows the value as its fill amount.
	public virtual void ForceUpdate()
	{
		// Only a filled foreground sprite is updated here. NGUI's progress bar also resizes other
		// foreground widgets and moves the thumb.
		UIBasicSprite sprite = foregroundWidget as UIBasicSprite;
		if (sprite != null && sprite.type == UIBasicSprite.Type.Filled) sprite.fillAmount = value;
	}
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
	[SerializeField] protected float mSize = 1f;

	/// <summary>
	/// The stub only stores the clamped size, while NGUI's scroll bar also redraws itself when the
	/// size changes.
	/// </summary>
	public float barSize { get { return mSize; } set { mSize = Mathf.Clamp01(value); } }
}
