// Stands in for Unity's legacy Animation, AnimationState, AnimationClip, AnimationCurve/Keyframe, WrapMode, QueueMode, PlayMode.
// No pose is sampled: a state plays for its clip's length (scaled by speed) on Time.time; Loop/PingPong play until stopped.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public sealed class AnimationClip : Object
	{
		public float length { get; set; }
		public float frameRate { get; set; } = 60f;
		public WrapMode wrapMode { get; set; }
		public bool legacy { get; set; } = true;
	}

	public sealed class AnimationState
	{
		internal float startTime;
		internal bool playing;
		public AnimationClip clip { get; internal set; }
		public string name { get; set; }
		public float speed { get; set; } = 1f;
		public float weight { get; set; } = 1f;
		public int layer { get; set; }
		public bool enabled { get { return IsPlaying; } set { if (value && !playing) Start(); else if (!value) playing = false; } }
		public WrapMode wrapMode { get; set; }
		public float length { get { return clip != null ? clip.length : 0f; } }
		public float time { get { return playing ? (Time.time - startTime) * speed : 0f; } set { startTime = Time.time - (speed == 0f ? 0f : value / speed); } }
		public float normalizedTime { get { return length > 0f ? time / length : 1f; } set { time = value * length; } }
		internal void Start() { playing = true; startTime = Time.time; }
		internal bool IsPlaying
		{
			get
			{
				if (!playing) return false;
				if (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever) return true;
				if (speed == 0f) return true;
				return time < length;
			}
		}
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		readonly List<string> queue = new List<string>();
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;

		public AnimationState this[string name]
		{
			get
			{
				if (clip != null && clip.name == name && states.Find(s => s.name == name) == null) AddClip(clip, name);
				return states.Find(s => s.name == name);
			}
		}
		public bool isPlaying { get { Advance(); return states.Exists(s => s.IsPlaying); } }
		public bool IsPlaying(string name) { Advance(); AnimationState s = this[name]; return s != null && s.IsPlaying; }
		public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s?.clip; }
		public int GetClipCount() { return states.Count; }
		public void AddClip(AnimationClip c, string newName)
		{
			RemoveClip(newName);
			states.Add(new AnimationState { clip = c, name = newName, wrapMode = c.wrapMode == WrapMode.Default ? wrapMode : c.wrapMode });
		}
		public void RemoveClip(string name) { states.RemoveAll(s => s.name == name); }

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		public bool Play(string name, PlayMode mode)
		{
			AnimationState s = this[name];
			if (s == null) return false;
			foreach (AnimationState o in states) if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) o.playing = false;
			s.Start();
			return true;
		}
		/// <summary>
		/// Every CrossFade overload ignores fadeLength and plays the state at once, while Unity
		/// fades the weights over fadeLength seconds.
		/// </summary>
		public bool CrossFade(string name) { return Play(name); }
		public bool CrossFade(string name, float fadeLength) { return Play(name); }
		public bool CrossFade(string name, float fadeLength, PlayMode mode) { return Play(name, mode); }
		public AnimationState PlayQueued(string name) { return PlayQueued(name, QueueMode.CompleteOthers); }
		public AnimationState PlayQueued(string name, QueueMode mode)
		{
			if (mode == QueueMode.PlayNow || !isPlaying) { Play(name); return this[name]; }
			queue.Add(name);
			return this[name];
		}
		public AnimationState CrossFadeQueued(string name) { return PlayQueued(name); }
		public void Stop() { foreach (AnimationState s in states) s.playing = false; queue.Clear(); }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) s.playing = false; }
		/// <summary>
		/// Empty; Unity samples the current pose onto the transforms here.
		/// </summary>
		public void Sample() { }
		public void Rewind() { foreach (AnimationState s in states) if (s.playing) s.Start(); }

		void Advance()
		{
			while (queue.Count > 0 && !states.Exists(s => s.IsPlaying))
			{
				string next = queue[0];
				queue.RemoveAt(0);
				Play(next);
			}
		}

		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }
	}

	[Serializable]
	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = 0f; outTangent = 0f; }
		public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
	}

	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys;
		public WrapMode preWrapMode, postWrapMode;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }
		public AnimationCurve() : this(new Keyframe[0]) { }
		public int length { get { return keys.Length; } }
		public Keyframe this[int i] { get { return keys[i]; } }
		/// <summary>
		/// Unity adds nothing and returns -1 when a key already sits at that time. Here a second
		/// key with that time is added, and the index of the first key with that time is returned.
		/// </summary>
		public int AddKey(float time, float value)
		{
			List<Keyframe> l = new List<Keyframe>(keys) { new Keyframe(time, value) };
			l.Sort((a, b) => a.time.CompareTo(b.time));
			keys = l.ToArray();
			return l.FindIndex(k => k.time == time);
		}
		public static AnimationCurve Linear(float t0, float v0, float t1, float v1)
		{
			float s = t1 == t0 ? 0f : (v1 - v0) / (t1 - t0);
			return new AnimationCurve(new Keyframe(t0, v0, 0f, s), new Keyframe(t1, v1, s, 0f));
		}
		public static AnimationCurve EaseInOut(float t0, float v0, float t1, float v1) { return new AnimationCurve(new Keyframe(t0, v0), new Keyframe(t1, v1)); }

		// Cubic Hermite between neighbouring keys, clamped outside the first and last key.
		public float Evaluate(float t)
		{
			if (keys.Length == 0) return 0f;
			if (t <= keys[0].time) return keys[0].value;
			Keyframe last = keys[keys.Length - 1];
			if (t >= last.time) return last.value;
			for (int i = 0; i < keys.Length - 1; i++)
			{
				Keyframe a = keys[i], b = keys[i + 1];
				if (t > b.time) continue;
				float dt = b.time - a.time;
				if (dt <= 0f) return b.value;
				float u = (t - a.time) / dt, u2 = u * u, u3 = u2 * u;
				return (2f * u3 - 3f * u2 + 1f) * a.value + (u3 - 2f * u2 + u) * dt * a.outTangent + (-2f * u3 + 3f * u2) * b.value + (u3 - u2) * dt * b.inTangent;
			}
			return last.value;
		}
	}
}
