// Stands in for ex2D's sprites and sprite animation: exPlane, exSprite, exSpriteAnimation, exSpriteAnimState, exSpriteAnimClip.
// Animation state only, nothing is drawn: the playing clip's time advances in Update, its events are sent as messages
// when their time passes, and Once clips stop at their length. Clips are art: a clip asked for by name that the
// animation does not hold is a placeholder of one second.
using System.Collections.Generic;
using UnityEngine;

public class exPlane : MonoBehaviour
{
	public Camera renderCamera;

	public Vector3 ViewportToWorldPoint(Camera camera, float x, float y)
	{
		Vector3 p = camera.ViewportToWorldPoint(new Vector3(x, y, camera.transform.position.z));
		p.z = transform.position.z;
		return p;
	}
}

public class exSprite : exPlane
{
	public exSpriteAnimation spanim { get { return GetComponent<exSpriteAnimation>(); } }
}

public class exSpriteAnimClip
{
	public enum StopAction { DoNothing, DefaultSprite, Hide, Destroy }

	public class EventInfo
	{
		public enum ParamType { NONE, STRING, FLOAT, INT, BOOL, OBJECT }

		public float time;
		public string methodName = "";
		public ParamType paramType = ParamType.NONE;
		public string stringParam = "";
		public float floatParam;
		public int intParam = -1;
		public bool boolParam;
		public Object objectParam;
		public SendMessageOptions msgOptions = SendMessageOptions.RequireReceiver;

		internal object Param
		{
			get
			{
				switch (paramType)
				{
					case ParamType.STRING: return stringParam;
					case ParamType.FLOAT: return floatParam;
					case ParamType.INT: return intParam;
					case ParamType.BOOL: return boolParam;
					case ParamType.OBJECT: return objectParam;
					default: return null;
				}
			}
		}
	}

	public string name;
	public WrapMode wrapMode = WrapMode.Once;
	public StopAction stopAction = StopAction.DoNothing;
	public float length = 1f;
	public float speed = 1f;
	public List<EventInfo> eventInfos = new List<EventInfo>();

	public void AddEvent(EventInfo e)
	{
		int i = eventInfos.FindIndex(x => x.time > e.time);
		if (i < 0) eventInfos.Add(e); else eventInfos.Insert(i, e);
	}
}

public class exSpriteAnimState
{
	public exSpriteAnimClip clip;
	public string name;
	public WrapMode wrapMode;
	public float length;
	public float speed = 1f;
	public float time;

	public exSpriteAnimState(exSpriteAnimClip clip)
	{
		this.clip = clip;
		name = clip.name;
		wrapMode = clip.wrapMode;
		length = clip.length;
		speed = clip.speed;
	}
}

public class exSpriteAnimation : MonoBehaviour
{
	public List<exSpriteAnimClip> animations = new List<exSpriteAnimClip>();
	public exSpriteAnimClip defaultAnimation;
	public bool playAutomatically;
	readonly Dictionary<string, exSpriteAnimState> states = new Dictionary<string, exSpriteAnimState>();
	exSpriteAnimState current;
	bool playing, paused;

	void Start()
	{
		if (playAutomatically && defaultAnimation != null) Play(defaultAnimation.name);
	}

	public exSpriteAnimState GetAnimation(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		if (states.TryGetValue(name, out exSpriteAnimState s)) return s;
		exSpriteAnimClip clip = animations.Find(c => c != null && c.name == name);
		if (clip == null) animations.Add(clip = new exSpriteAnimClip { name = name });
		return states[name] = new exSpriteAnimState(clip);
	}

	public exSpriteAnimState GetCurrentAnimation() { return current; }

	public void Play(string name) { Play(name, 0f); }
	public void Play(string name, float time)
	{
		current = GetAnimation(name);
		if (current == null) return;
		current.time = time;
		playing = true;
		paused = false;
	}

	public void Stop()
	{
		if (current != null) current.time = 0f;
		current = null;
		playing = false;
		paused = false;
	}

	public void Pause() { paused = true; }
	public bool IsPlaying(string name) { return playing && current != null && (string.IsNullOrEmpty(name) || current.name == name); }
	public bool IsPaused(string name) { return paused && current != null && (string.IsNullOrEmpty(name) || current.name == name); }

	void Update()
	{
		if (!playing || paused || current == null) return;
		exSpriteAnimState s = current;
		float before = s.time;
		s.time += Time.deltaTime * s.speed;
		foreach (exSpriteAnimClip.EventInfo e in s.clip.eventInfos.ToArray())
		{
			if (current != s) return;
			if (e.time > before && e.time <= s.time || (before == 0f && e.time == 0f))
			{
				if (e.paramType == exSpriteAnimClip.EventInfo.ParamType.NONE) SendMessage(e.methodName, e.msgOptions);
				else SendMessage(e.methodName, e.Param, e.msgOptions);
			}
		}
		if (current != s || s.time < s.length) return;
		// PingPong wraps here exactly like Loop, so the clip starts again from its beginning
		// instead of running backwards the way Unity's PingPong wrap mode plays it.
		if (s.wrapMode == WrapMode.Loop || s.wrapMode == WrapMode.PingPong) s.time = s.length > 0f ? s.time % s.length : 0f;
		else if (s.wrapMode == WrapMode.ClampForever) s.time = s.length;
		else Stop();
	}
}
