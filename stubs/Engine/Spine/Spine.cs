// Stands in for the Spine runtime (Spine.Skeleton, Bone, Skin, SkeletonData, Animation, AnimationState, TrackEntry, Event, AtlasPage)
// and spine-unity's SkeletonRenderer/SkeletonAnimation. Animation state only, nothing is drawn. A skeleton's data is art: the
// placeholder skeleton has one skin and answers every bone and animation asked for (bones at the origin, animations 1 s long).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
	public class AtlasPage
	{
		public string name;
		public object rendererObject;
	}

	public class Event
	{
		public string Name { get; private set; }
		public int Int;
		public float Float;
		public string String;
		public Event(string name) { Name = name; }
		public override string ToString() { return Name; }
	}

	public class Animation
	{
		public string Name { get; private set; }
		public float Duration { get; set; }
		public Animation(string name, float duration) { Name = name; Duration = duration; }
	}

	public class Skin
	{
		public string Name { get; private set; }
		public Skin(string name) { Name = name; }
	}

	public class Bone
	{
		public string Name { get; private set; }
		public float X, Y, Rotation;
		/// <summary>
		/// These echo the local X, Y and Rotation; in the Spine runtime the world values come from
		/// the parent chain when the world transform is updated.
		/// </summary>
		public float WorldX { get { return X; } }
		public float WorldY { get { return Y; } }
		public float WorldRotation { get { return Rotation; } }
		public Bone(string name) { Name = name; }
		public void SetToSetupPose() { X = Y = Rotation = 0f; }
	}

	public class SkeletonData
	{
		public const float PlaceholderDuration = 1f;
		public string Name;
		public List<Skin> Skins = new List<Skin> { new Skin("default") };
		public List<Animation> Animations = new List<Animation>();

		public Skin FindSkin(string name) { return Skins.Find(s => s.Name == name); }

		/// <summary>
		/// The Spine runtime returns null for an unknown name. Here a PlaceholderDuration animation
		/// is created and kept, so the not-found throws in SetAnimation and AddAnimation happen
		/// only for a null or empty name.
		/// </summary>
		public Animation FindAnimation(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			Animation a = Animations.Find(x => x.Name == name);
			if (a == null) Animations.Add(a = new Animation(name, PlaceholderDuration));
			return a;
		}
	}

	public class Skeleton
	{
		readonly List<Bone> bones = new List<Bone>();
		public SkeletonData Data { get; private set; }
		public Skin Skin { get; private set; }
		public float Time;

		public Skeleton(SkeletonData data) { Data = data; Skin = data.Skins.Count > 0 ? data.Skins[0] : null; }

		/// <summary>
		/// As with FindAnimation, an unknown name adds a bone at the origin instead of giving null
		/// as Spine does.
		/// </summary>
		public Bone FindBone(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			Bone b = bones.Find(x => x.Name == name);
			if (b == null) bones.Add(b = new Bone(name));
			return b;
		}

		public void SetSkin(string skinName)
		{
			Skin s = Data.FindSkin(skinName);
			if (s == null) throw new ArgumentException("Skin not found: " + skinName);
			Skin = s;
		}

		public void SetToSetupPose() { SetBonesToSetupPose(); SetSlotsToSetupPose(); }
		public void SetBonesToSetupPose() { foreach (Bone b in bones) b.SetToSetupPose(); }
		/// <summary>
		/// Empty, since no slots exist here; Spine resets the slots to their setup pose.
		/// </summary>
		public void SetSlotsToSetupPose() { }
		public void Update(float delta) { Time += delta; }
	}

	public class AnimationStateData
	{
		public SkeletonData SkeletonData { get; private set; }
		public AnimationStateData(SkeletonData skeletonData) { SkeletonData = skeletonData; }
	}

	public class TrackEntry
	{
		internal TrackEntry next;
		internal float lastTime = -1f, delay;
		public Animation Animation { get; internal set; }
		public bool Loop { get; set; }
		public float Time { get; set; }
		public float EndTime { get; set; }
		public float TimeScale { get; set; } = 1f;
	}

	public class AnimationState
	{
		public delegate void StartEndDelegate(AnimationState state, int trackIndex);
		public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

		readonly List<TrackEntry> tracks = new List<TrackEntry>();
		public AnimationStateData Data { get; private set; }
		public float TimeScale { get; set; } = 1f;
		public event StartEndDelegate End;
		public event CompleteDelegate Complete;

		public AnimationState(AnimationStateData data) { Data = data; }

		public TrackEntry GetCurrent(int trackIndex) { return trackIndex < tracks.Count ? tracks[trackIndex] : null; }

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			Animation a = Data.SkeletonData.FindAnimation(animationName);
			if (a == null) throw new ArgumentException("Animation not found: " + animationName);
			TrackEntry entry = NewEntry(a, loop);
			SetCurrent(trackIndex, entry);
			return entry;
		}

		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
		{
			Animation a = Data.SkeletonData.FindAnimation(animationName);
			if (a == null) throw new ArgumentException("Animation not found: " + animationName);
			TrackEntry entry = NewEntry(a, loop);
			TrackEntry last = GetCurrent(trackIndex);
			if (last == null) { SetCurrent(trackIndex, entry); return entry; }
			while (last.next != null) last = last.next;
			last.next = entry;
			if (delay <= 0f) delay += last.EndTime;
			entry.delay = delay;
			return entry;
		}

		static TrackEntry NewEntry(Animation a, bool loop) { return new TrackEntry { Animation = a, Loop = loop, EndTime = a.Duration }; }

		void SetCurrent(int index, TrackEntry entry)
		{
			while (tracks.Count <= index) tracks.Add(null);
			TrackEntry old = tracks[index];
			tracks[index] = entry;
			if (old != null && End != null) End(this, index);
		}

		public void ClearTracks()
		{
			for (int i = 0; i < tracks.Count; i++) ClearTrack(i);
			tracks.Clear();
		}

		public void ClearTrack(int trackIndex)
		{
			if (trackIndex >= tracks.Count) return;
			TrackEntry current = tracks[trackIndex];
			if (current == null) return;
			tracks[trackIndex] = null;
			if (End != null) End(this, trackIndex);
		}

		public void Update(float delta)
		{
			delta *= TimeScale;
			for (int i = 0; i < tracks.Count; i++)
			{
				TrackEntry current = tracks[i];
				if (current == null) continue;
				float time = current.Time + delta * current.TimeScale;
				float last = current.lastTime < 0f ? 0f : current.lastTime;
				float end = current.EndTime;
				current.Time = time;
				if (end > 0f && (current.Loop ? last % end > time % end : last < end && time >= end))
				{
					if (Complete != null) Complete(this, i, (int)(time / end));
				}
				if (tracks[i] != current) continue;
				TrackEntry next = current.next;
				if (next != null)
				{
					next.Time = current.lastTime - next.delay;
					if (next.Time >= 0f) SetCurrent(i, next);
				}
				else if (!current.Loop && current.lastTime >= current.EndTime) ClearTrack(i);
			}
		}

		/// <summary>
		/// Poses nothing, unlike Spine's Apply. It only copies each entry's Time into lastTime,
		/// which Update reads to start a queued entry or clear a finished one, so without Apply a
		/// track never moves on.
		/// </summary>
		public void Apply(Skeleton skeleton)
		{
			foreach (TrackEntry t in tracks) if (t != null) t.lastTime = t.Time;
		}
	}
}

public class SkeletonRenderer : MonoBehaviour
{
	public string initialSkinName;
	public Spine.Skeleton skeleton;
	public bool valid;

	public virtual void Reset()
	{
		skeleton = new Spine.Skeleton(new Spine.SkeletonData { Name = name });
		if (!string.IsNullOrEmpty(initialSkinName) && skeleton.Data.FindSkin(initialSkinName) != null) skeleton.SetSkin(initialSkinName);
		valid = true;
	}

	public virtual void Awake() { Reset(); }
}

public class SkeletonAnimation : SkeletonRenderer
{
	public bool loop;
	public float timeScale = 1f;
	public Spine.AnimationState state;
	public string _animationName;

	public string AnimationName
	{
		get { Spine.TrackEntry e = state == null ? null : state.GetCurrent(0); return e == null ? null : e.Animation.Name; }
		set
		{
			if (_animationName == value) return;
			_animationName = value;
			if (string.IsNullOrEmpty(value)) state.ClearTrack(0);
			else state.SetAnimation(0, value, loop);
		}
	}

	public override void Reset()
	{
		base.Reset();
		state = new Spine.AnimationState(new Spine.AnimationStateData(skeleton.Data));
		if (!string.IsNullOrEmpty(_animationName)) state.SetAnimation(0, _animationName, loop);
	}

	public virtual void Update() { Update(Time.deltaTime); }

	public virtual void Update(float deltaTime)
	{
		if (!valid) return;
		deltaTime *= timeScale;
		skeleton.Update(deltaTime);
		state.Update(deltaTime);
		state.Apply(skeleton);
	}
}
