// Stands in for Unity's coroutine scheduler and yield instructions (Coroutine, WaitForSeconds, WaitForEndOfFrame, WaitForFixedUpdate)
// and for MonoBehaviour.Invoke/InvokeRepeating timers. Driven by EngineLoop.Tick.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// One shared list holds the running coroutines. Start runs a routine to its first yield, and
	/// Step records what that yield waits on. Run steps each coroutine whose wait is over, and
	/// Finish at once resumes any routine waiting on one that ended. Kill ends a routine together
	/// with its chain of nested children. Invokes re-arms a repeating call by its interval.
	/// </summary>
	public class YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	/// <summary>
	/// Step has no case for this type, so the routine resumes on the next frame, as after a plain
	/// yield; Unity resumes it after the next FixedUpdate.
	/// </summary>
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done, endOfFrame;
		internal float resumeAt;
		internal int steppedFrame = -1;
		internal object waitOn;
		internal Coroutine child;
	}

	static class Coroutines
	{
		static readonly List<Coroutine> running = new List<Coroutine>();

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (owner.gameObject == null || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogWarning("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			running.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			co.steppedFrame = Time.frameCount;
			co.waitOn = null; co.endOfFrame = false; co.resumeAt = 0f; co.child = null;
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more || co.done) { Finish(co); return; }
			object y = co.routine.Current;
			if (y is WaitForSeconds ws) co.resumeAt = Time.time + ws.seconds;
			else if (y is WaitForEndOfFrame) co.endOfFrame = true;
			else if (y is Coroutine c) co.waitOn = c;
			else if (y is IEnumerator e)
			{
				co.child = Start(co.owner, e, null);
				co.waitOn = co.child;
			}
			else if (y is WWW || y is AsyncOperation) co.waitOn = y;
		}

		static void Finish(Coroutine co)
		{
			co.done = true;
			running.Remove(co);
			foreach (Coroutine p in running.ToArray())
				if (p.waitOn == co && !p.done && p.owner) Step(p);
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			if (co.done || !co.owner) return false;
			if (endOfFrame) return co.endOfFrame;
			if (co.endOfFrame) return false;
			switch (co.waitOn)
			{
				case Coroutine c: return c.done || c.owner == null;
				case WWW w: return w.isDone;
				case AsyncOperation a: return a.isDone;
			}
			if (co.resumeAt > 0f) return Time.time >= co.resumeAt;
			return co.steppedFrame != Time.frameCount;
		}

		internal static void Run(bool endOfFrame)
		{
			foreach (Coroutine co in running.ToArray())
			{
				if (!co.owner) { co.done = true; running.Remove(co); continue; }
				if (Ready(co, endOfFrame)) Step(co);
			}
		}

		static void Kill(Coroutine co)
		{
			for (Coroutine c = co; c != null; c = c.child) { c.done = true; running.Remove(c); }
		}
		internal static void Stop(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine co in running.ToArray()) if (co.owner == owner && co.methodName == methodName) Kill(co);
		}
		internal static void Stop(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine co in running.ToArray()) if (co.owner == owner && co.routine == routine) Kill(co);
		}
		internal static void Stop(MonoBehaviour owner, Coroutine routine)
		{
			if (routine != null && routine.owner == owner) Kill(routine);
		}
		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine co in running.ToArray()) if ((object)co.owner == owner) Kill(co);
		}
	}

	static class Invokes
	{
		sealed class Entry { public MonoBehaviour owner; public string name; public float due, repeat; }
		static readonly List<Entry> entries = new List<Entry>();

		internal static void Add(MonoBehaviour owner, string name, float time, float repeat)
		{
			entries.Add(new Entry { owner = owner, name = name, due = Time.time + time, repeat = repeat });
		}
		internal static void Cancel(MonoBehaviour owner, string name) { entries.RemoveAll(e => (object)e.owner == owner && (name == null || e.name == name)); }
		internal static bool Has(MonoBehaviour owner, string name) { return entries.Exists(e => (object)e.owner == owner && (name == null || e.name == name)); }

		internal static void Run()
		{
			foreach (Entry e in entries.ToArray())
			{
				if (!entries.Contains(e) || e.due > Time.time) continue;
				if (!e.owner) { entries.Remove(e); continue; }
				if (e.repeat > 0f) e.due += e.repeat;
				else entries.Remove(e);
				if (e.owner.gameObject.activeInHierarchy) Messages.Invoke(e.owner, e.name, null, false);
			}
		}
	}
}
