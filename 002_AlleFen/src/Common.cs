using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared helpers: coroutines run on hidden runner objects (one that goes with the scene, one that
/// survives scene loads), child handling for pooled UI rows, panel depths and layers.
/// </summary>
public static class Common
{
	private class Runner : MonoBehaviour
	{
	}

	private static Runner sceneRunner;
	private static Runner dontDestroyRunner;

	private static Runner GetRunner (bool dontDestroy)
	{
		Runner runner = dontDestroy ? dontDestroyRunner : sceneRunner;
		if (runner != null) {
			return runner;
		}
		GameObject go = new GameObject (dontDestroy ? "CommonDontDestroyCoroutine" : "CommonCoroutine");
		runner = go.AddComponent<Runner> ();
		if (dontDestroy) {
			Object.DontDestroyOnLoad (go);
			dontDestroyRunner = runner;
		} else {
			sceneRunner = runner;
		}
		return runner;
	}

	public static Coroutine StartCoroutine (IEnumerator routine)
	{
		return GetRunner (false).StartCoroutine (routine);
	}

	public static Coroutine StartDontDestroyCoroutine (IEnumerator routine)
	{
		return GetRunner (true).StartCoroutine (routine);
	}

	public static void StopAllCoroutines ()
	{
		if (sceneRunner != null) {
			sceneRunner.StopAllCoroutines ();
		}
	}

	/// <summary>
	/// Puts child under parent with an identity local transform and the parent's layer.
	/// </summary>
	public static void AddChildToGameObject (GameObject parent, GameObject child)
	{
		if (parent == null || child == null) {
			return;
		}
		Transform t = child.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		SetLayer (child, parent.layer);
	}

	public static T AddComponent<T> (GameObject go) where T : Component
	{
		T component = go.GetComponent<T> ();
		if (component == null) {
			component = go.AddComponent<T> ();
		}
		return component;
	}

	public static void SetLayer (GameObject go, int layer)
	{
		if (go == null) {
			return;
		}
		go.layer = layer;
		foreach (Transform child in go.transform) {
			SetLayer (child.gameObject, layer);
		}
	}

	/// <summary>
	/// Detaches and destroys every child of go.
	/// </summary>
	public static void ClearChild (GameObject go)
	{
		if (go == null) {
			return;
		}
		Transform t = go.transform;
		for (int i = t.childCount - 1; i >= 0; i--) {
			Transform child = t.GetChild (i);
			child.parent = null;
			Object.Destroy (child.gameObject);
		}
	}

	/// <summary>
	/// The root's own panel gets depth; the panels below it follow as depth + 1, depth + 2 ...
	/// in their present depth order, so they stay above the root and keep their stacking.
	/// </summary>
	public static void SetPanelDepth (Transform root, int depth)
	{
		if (root == null) {
			return;
		}
		List<UIPanel> panels = new List<UIPanel> (root.GetComponentsInChildren<UIPanel> (true));
		UIPanel own = root.GetComponent<UIPanel> ();
		if (own != null) {
			panels.Remove (own);
		}
		panels.Sort ((a, b) => a.depth.CompareTo (b.depth));
		int next = depth;
		if (own != null) {
			own.depth = next++;
		}
		for (int i = 0; i < panels.Count; i++) {
			panels [i].depth = next++;
		}
	}

	/// <summary>
	/// The NGUI colour tag for c, e.g. green gives "[00ff00]"; text after it ends with "[-]".
	/// </summary>
	public static string ColorToUITextString (Color c)
	{
		int r = Mathf.RoundToInt (Mathf.Clamp01 (c.r) * 255f);
		int g = Mathf.RoundToInt (Mathf.Clamp01 (c.g) * 255f);
		int b = Mathf.RoundToInt (Mathf.Clamp01 (c.b) * 255f);
		return string.Format ("[{0:x2}{1:x2}{2:x2}]", r, g, b);
	}

	/// <summary>
	/// Seconds as "mm:ss", e.g. 75 gives "01:15".
	/// </summary>
	public static string GetTimeString (int seconds)
	{
		if (seconds < 0) {
			seconds = 0;
		}
		return string.Format ("{0:D2}:{1:D2}", seconds / 60, seconds % 60);
	}

	/// <summary>
	/// The children of parent that can be reused as rows.
	/// </summary>
	public static List<GameObject> GetCanUseItemList (GameObject parent)
	{
		List<GameObject> list = new List<GameObject> ();
		if (parent == null) {
			return list;
		}
		foreach (Transform child in parent.transform) {
			list.Add (child.gameObject);
		}
		return list;
	}

	/// <summary>
	/// The children of parent that carry a T, so that two kinds of rows under one grid keep
	/// separate pools.
	/// </summary>
	public static List<GameObject> GetCanUseItemList<T> (GameObject parent) where T : Component
	{
		List<GameObject> list = new List<GameObject> ();
		if (parent == null) {
			return list;
		}
		foreach (Transform child in parent.transform) {
			if (child.GetComponent<T> () != null) {
				list.Add (child.gameObject);
			}
		}
		return list;
	}

	/// <summary>
	/// Takes the first free object of canUseList (removing it from the list), or makes a copy of
	/// prefab under parent when the list is empty; the object is activated and its T returned.
	/// </summary>
	public static T GetNewItemObj<T> (List<GameObject> canUseList, GameObject parent, GameObject prefab) where T : Component
	{
		GameObject go = null;
		while (go == null && canUseList != null && canUseList.Count > 0) {
			go = canUseList [0];
			canUseList.RemoveAt (0);
		}
		if (go == null) {
			go = Object.Instantiate (prefab) as GameObject;
			AddChildToGameObject (parent, go);
		}
		go.SetActive (true);
		return AddComponent<T> (go);
	}

	/// <summary>
	/// Hides the pooled objects that the last refresh did not take.
	/// </summary>
	public static void UnActiveUnuseItem (List<GameObject> canUseList)
	{
		if (canUseList == null) {
			return;
		}
		for (int i = 0; i < canUseList.Count; i++) {
			if (canUseList [i] != null) {
				canUseList [i].SetActive (false);
			}
		}
	}
}
