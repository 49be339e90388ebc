// Stands in for Unity's player loop. The host calls UnityEngine.EngineLoop.Tick(deltaTime) once a frame:
// it steps Time, runs Start (once) then Update, due Invokes, coroutines, LateUpdate, end-of-frame coroutines and due Destroys.
// EngineLoop.Quit() sends OnApplicationQuit. Application.LoadLevel* completes at the end of a Tick, then LevelLoaded(name) fires. Lifecycle: AddComponent runs Awake (+OnEnable) when active; SetActive fires OnEnable/OnDisable.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Each Tick walks a snapshot of the registered behaviours, so a behaviour added during a frame
	/// first gets Start on the next Tick. Lifecycle registers behaviours as they are added and
	/// calls their messages through a per-type method cache. On deactivation or destroy it sends
	/// OnDisable and stops their coroutines; on destroy it also drops their invokes and their
	/// registration.
	/// </summary>
	public static class EngineLoop
	{
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();

		public static void Tick(float deltaTime)
		{
			Time.Step(deltaTime);
			MonoBehaviour[] list = behaviours.ToArray();
			foreach (MonoBehaviour mb in list)
			{
				if (mb.started || !mb.awoken || !mb.isActiveAndEnabled) continue;
				mb.started = true;
				if (Lifecycle.Call(mb, "Start") is IEnumerator e) mb.StartCoroutine(e);
			}
			// This loop calls no FixedUpdate or OnGUI, unlike Unity's player loop.
			foreach (MonoBehaviour mb in list)
				if (mb.started && mb.isActiveAndEnabled) Lifecycle.Call(mb, "Update");
			Invokes.Run();
			Coroutines.Run(false);
			foreach (MonoBehaviour mb in list)
				if (mb.started && mb.isActiveAndEnabled) Lifecycle.Call(mb, "LateUpdate");
			Coroutines.Run(true);
			RunDestroys();
			string level = Application.TakePendingLevel(out AsyncOperation op);
			if (level != null)
			{
				GameObject.UnloadScene();
				LevelLoaded?.Invoke(level);
				foreach (MonoBehaviour mb in behaviours.ToArray())
					if (!mb.destroyed && Messages.Find(mb.GetType(), "OnLevelWasLoaded", 1, Application.loadedLevel) is MethodInfo m) Messages.SafeInvoke(mb, m, new object[] { Application.loadedLevel });
				op.isDone = true;
			}
			Time.frameCount++;
		}

		public static event Action<string> LevelLoaded;

		public static void Quit()
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed) Lifecycle.Call(mb, "OnApplicationQuit");
		}

		internal static void ScheduleDestroy(Object obj, float t) { destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		static void RunDestroys()
		{
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
			{
				if (d.Value > Time.time) continue;
				destroys.Remove(d);
				if (d.Key) d.Key.DestroyNow();
			}
		}
	}

	static class Lifecycle
	{
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> cache = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		internal static Component Create(Type type) { return (Component)Activator.CreateInstance(type, true); }

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour mb) EngineLoop.behaviours.Add(mb);
			else { c.awoken = true; return; }
			if (c.gameObject.activeInHierarchy) Wake(c);
		}

		static void Wake(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake");
			}
			if (c is Behaviour b && b.enabled && !c.destroyed && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
		}

		internal static void ActivationChanged(List<GameObject> objects, List<bool> before)
		{
			for (int i = 0; i < objects.Count; i++)
			{
				GameObject g = objects[i];
				if (g.destroyed) continue;
				bool now = g.activeInHierarchy;
				if (now == before[i]) continue;
				foreach (Component c in g.components.ToArray())
				{
					if (!(c is MonoBehaviour mb) || c.destroyed) continue;
					if (now) { if (g.activeInHierarchy) Wake(c); }
					else
					{
						if (mb.awoken && mb.enabled) Call(c, "OnDisable");
						Coroutines.StopAll(mb);
					}
				}
			}
		}

		internal static void Destroying(Component c, bool wasActive)
		{
			if (!(c is MonoBehaviour mb)) return;
			if (mb.awoken)
			{
				if (wasActive && mb.enabled) Call(c, "OnDisable");
				Call(c, "OnDestroy");
			}
			Coroutines.StopAll(mb);
			Invokes.Cancel(mb, null);
			EngineLoop.behaviours.Remove(mb);
		}

		internal static object Call(Component c, string method)
		{
			Type t = c.GetType();
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(t, method);
			if (!cache.TryGetValue(key, out MethodInfo m)) cache[key] = m = Messages.Find(t, method, 0, null);
			if (m == null) return null;
			return Messages.SafeInvoke(c, m, null);
		}
	}
}
