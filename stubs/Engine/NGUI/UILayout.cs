// Stands in for NGUI's value and layout widgets: UIProgressBar, UISlider, UIScrollBar, UIScrollView, UIGrid, SpringPosition, NGUITools.
// Values keep their state and fire onChange; UIGrid.Reposition places the active children in cells; nothing is drawn or dragged.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;

	public List<EventDelegate> onChange = new List<EventDelegate>();
	protected float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (mValue == v) return;
			mValue = v;
			UIProgressBar prev = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = prev; }
		}
	}
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
	public float barSize = 1f;
}

public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification();

	public UIProgressBar horizontalScrollBar;
	public UIProgressBar verticalScrollBar;
	public OnDragNotification onDragFinished;

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	public Bounds bounds
	{
		get
		{
			Bounds b = new Bounds(Vector3.zero, Vector3.zero);
			bool first = true;
			foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
			{
				Vector3 c = transform.InverseTransformPoint(w.transform.position);
				Bounds wb = new Bounds(c, new Vector3(w.width, w.height, 0f));
				if (first) { b = wb; first = false; }
				else b.Encapsulate(wb);
			}
			return b;
		}
	}

	public void ResetPosition()
	{
		if (horizontalScrollBar != null) horizontalScrollBar.value = 0f;
		if (verticalScrollBar != null) verticalScrollBar.value = 0f;
	}

	/// <summary>
	/// These three bodies are empty in this stub; NGUI recomputes the content position and the
	/// scroll bars here.
	/// </summary>
	public void UpdatePosition() { }
	public void UpdateScrollbars() { }
	public void UpdateScrollbars(bool recalculateBounds) { }

	/// <summary>
	/// This stub only changes the scroll bar values, ignores updateScrollbars and leaves the
	/// content where it is; NGUI's moves the panel to the given drag amount.
	/// </summary>
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		if (horizontalScrollBar != null) horizontalScrollBar.value = x;
		if (verticalScrollBar != null) verticalScrollBar.value = y;
	}

	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		UIPanel p = panel;
		if (p != null) p.clipOffset -= new Vector2(relative.x, relative.y);
	}
}

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical, CellSnap }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public bool repositionNow;

	void Start() { Reposition(); }

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		// In this stub Sorting.Custom leaves the list unsorted, since there is no custom comparer.
		if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		else if (sorting == Sorting.Horizontal) list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else if (sorting == Sorting.Vertical) list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		return list;
	}

	public void Reposition()
	{
		List<Transform> list = GetChildList();
		int x = 0, y = 0, maxX = 0, maxY = 0;
		foreach (Transform t in list)
		{
			float depth = t.localPosition.z;
			// This stub sends CellSnap down the Vertical branch; NGUI instead snaps each child to
			// its nearest cell.
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, cellHeight * -y, depth)
				: new Vector3(cellWidth * y, cellHeight * -x, depth);
			maxX = Math.Max(maxX, x);
			maxY = Math.Max(maxY, y);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
		if (pivot == UIWidget.Pivot.TopLeft) return;
		float w = arrangement == Arrangement.Horizontal ? maxX * cellWidth : maxY * cellWidth;
		float h = arrangement == Arrangement.Horizontal ? maxY * cellHeight : maxX * cellHeight;
		Vector2 po = PivotOffset(pivot);
		Vector3 shift = new Vector3(-po.x * w, (1f - po.y) * h, 0f);
		foreach (Transform t in list) t.localPosition += shift;
	}

	static Vector2 PivotOffset(UIWidget.Pivot p)
	{
		float x = p == UIWidget.Pivot.Top || p == UIWidget.Pivot.Center || p == UIWidget.Pivot.Bottom ? 0.5f
			: p == UIWidget.Pivot.TopRight || p == UIWidget.Pivot.Right || p == UIWidget.Pivot.BottomRight ? 1f : 0f;
		float y = p == UIWidget.Pivot.Left || p == UIWidget.Pivot.Center || p == UIWidget.Pivot.Right ? 0.5f
			: p == UIWidget.Pivot.BottomLeft || p == UIWidget.Pivot.Bottom || p == UIWidget.Pivot.BottomRight ? 0f : 1f;
		return new Vector2(x, y);
	}
}

public class SpringPosition : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public bool ignoreTimeScale;
	/// <summary>
	/// This stub never reads updateScrollView, so no scroll view is refreshed while the spring
	/// moves.
	/// </summary>
	public bool updateScrollView;
	public OnFinished onFinished;

	void Update()
	{
		float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		Vector3 pos = transform.localPosition;
		float f = 1f - Mathf.Pow(1f - Mathf.Clamp01(0.001f * strength), Mathf.Round(Mathf.Min(delta, 1f) * 1000f));
		pos = Vector3.Lerp(pos, target, f);
		bool done = (pos - target).sqrMagnitude < 0.01f;
		if (done) pos = target;
		transform.localPosition = pos;
		if (!done) return;
		enabled = false;
		if (onFinished != null) onFinished();
	}

	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPosition sp = go.GetComponent<SpringPosition>();
		if (sp == null) sp = go.AddComponent<SpringPosition>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		if (!sp.enabled) sp.enabled = true;
		return sp;
	}
}

public static class NGUITools
{
	public static float soundVolume = 1f;

	public static GameObject AddChild(GameObject parent) { return AddChild(parent, null); }
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = prefab != null ? UnityEngine.Object.Instantiate(prefab) : new GameObject();
		if (prefab != null) go.name = prefab.name;
		if (parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	public static GameObject GetRoot(GameObject go)
	{
		if (go == null) return null;
		return go.transform.root.gameObject;
	}

	public static void SetActive(GameObject go, bool state) { if (go != null) go.SetActive(state); }
	public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }
}
