// Stands in for iTween (RotateTo, MoveTo, Hash) and iTweenPath (named paths of nodes).
// A tween is a component on its target: it runs over "time" after "delay" (straight lines between path nodes,
// EaseType ignored), reaches its end value, then sends "oncomplete" to "oncompletetarget" with "oncompleteparams".
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo, easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, easeInBounce, easeOutBounce, easeInOutBounce, easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic, easeInOutElastic, punch }

	Hashtable args;
	bool rotate, isLocal;
	Vector3[] points;
	Vector3 fromEuler, toEuler;
	float time, delay, elapsed;
	bool begun;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		// An odd count of arguments silently drops the last unpaired key in this stub, while
		// iTween logs an error for it.
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, true); }

	static void Launch(GameObject target, Hashtable args, bool rotate)
	{
		// A second MoveTo or RotateTo on the same target runs beside the first one here, while
		// iTween's conflict check stops the older tween of that type.
		iTween t = target.AddComponent<iTween>();
		t.args = args;
		t.rotate = rotate;
		t.isLocal = args["islocal"] is bool b && b;
		// If only "speed" is given, time becomes 0, so the tween jumps to its end on the first
		// frame after the delay; iTween instead works out the duration from the distance and that
		// speed.
		t.time = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : args.ContainsKey("speed") ? 0f : 1f;
		t.delay = args.ContainsKey("delay") ? System.Convert.ToSingle(args["delay"]) : 0f;
	}

	Vector3 Target(string key, Vector3 current)
	{
		if (args[key] is Vector3 v) return v;
		if (args[key] is Transform tr) return rotate ? tr.eulerAngles : tr.position;
		if (args.ContainsKey("x")) current.x = System.Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) current.y = System.Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) current.z = System.Convert.ToSingle(args["z"]);
		return current;
	}

	void Begin()
	{
		if (rotate)
		{
			fromEuler = isLocal ? transform.localEulerAngles : transform.eulerAngles;
			toEuler = Target("rotation", fromEuler);
			return;
		}
		Vector3 from = isLocal ? transform.localPosition : transform.position;
		List<Vector3> list = new List<Vector3> { from };
		if (args["path"] is Vector3[] path) list.AddRange(path);
		else if (args["path"] is Transform[] nodes) foreach (Transform n in nodes) list.Add(n.position);
		else list.Add(Target("position", from));
		points = list.ToArray();
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun) { begun = true; Begin(); }
		float f = time <= 0f ? 1f : Mathf.Clamp01((elapsed - delay) / time);
		if (rotate)
		{
			Vector3 e = new Vector3(Mathf.LerpAngle(fromEuler.x, toEuler.x, f), Mathf.LerpAngle(fromEuler.y, toEuler.y, f), Mathf.LerpAngle(fromEuler.z, toEuler.z, f));
			if (isLocal) transform.localEulerAngles = e; else transform.eulerAngles = e;
		}
		else
		{
			Vector3 p = PointOnPath(f);
			if (isLocal) transform.localPosition = p; else transform.position = p;
		}
		if (f < 1f) return;
		Destroy(this);
		if (args["oncomplete"] is string method)
		{
			GameObject receiver = args["oncompletetarget"] as GameObject ?? gameObject;
			if (args.ContainsKey("oncompleteparams")) receiver.SendMessage(method, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
			else receiver.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		}
	}

	Vector3 PointOnPath(float f)
	{
		float total = 0f;
		for (int i = 1; i < points.Length; i++) total += Vector3.Distance(points[i - 1], points[i]);
		float along = total * f;
		for (int i = 1; i < points.Length; i++)
		{
			float len = Vector3.Distance(points[i - 1], points[i]);
			if (along <= len && len > 0f) return Vector3.Lerp(points[i - 1], points[i], along / len);
			along -= len;
		}
		return points[points.Length - 1];
	}
}

public class iTweenPath : MonoBehaviour
{
	public static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	public string pathName = "";
	public Color pathColor = Color.cyan;
	public List<Vector3> nodes = new List<Vector3> { Vector3.zero, Vector3.zero };
	public int nodeCount;
	public bool initialized;

	void OnEnable()
	{
		if (!paths.ContainsKey(pathName.ToLower())) paths.Add(pathName.ToLower(), this);
	}

	void OnDestroy()
	{
		if (paths.TryGetValue(pathName.ToLower(), out iTweenPath p) && p == this) paths.Remove(pathName.ToLower());
	}

	static iTweenPath Named(string requestedName)
	{
		if (paths.TryGetValue(requestedName.ToLower(), out iTweenPath p)) return p;
		Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
		return null;
	}

	public static Vector3[] GetPath(string requestedName) { iTweenPath p = Named(requestedName); return p == null ? null : p.nodes.ToArray(); }

	public static Vector3[] GetPathReversed(string requestedName)
	{
		Vector3[] nodes = GetPath(requestedName);
		if (nodes != null) System.Array.Reverse(nodes);
		return nodes;
	}

	public static List<Vector3> GetListPath(string requestedName) { iTweenPath p = Named(requestedName); return p == null ? null : new List<Vector3>(p.nodes); }

	public static List<Vector3> GetListPathReversed(string requestedName)
	{
		List<Vector3> nodes = GetListPath(requestedName);
		if (nodes != null) nodes.Reverse();
		return nodes;
	}
}
