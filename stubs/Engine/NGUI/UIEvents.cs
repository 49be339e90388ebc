// Stands in for NGUI's events and input widgets: EventDelegate, UIEventListener, UICamera, UIButton, UIButtonScale,
// UIButtonMessage, UIToggle, UIInput, UIPopupList, UIDragScrollView, UIDragDropItem.
// The host "clicks" an object with UICamera.Click(go): it does what a tap does in NGUI (press, release, click),
// and holds mouse button 0 down for the coming frame, as a finger does (Input.Tap):
// UICamera.onPress/onClick fire, then OnPress(true), OnPress(false), OnClick go to the object by SendMessage,
// so UIEventListener.onClick, UIButton.onClick, UIButtonMessage and UIToggle react as they do in NGUI.
// The host "types" by setting UIInput.value (onChange fires) and may call UIInput.Submit() (onSubmit fires).
// UIPopupList also keeps NGUI's legacy eventReceiver/functionName (SendMessage), the by-name wiring a prefab can give a script it only gets on Awake.
// EventDelegate is serializable as in NGUI: target and method name survive Instantiate; the method is looked up on first use.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[Serializable]
	public class Parameter
	{
		public UnityEngine.Object obj;
		public string field;
		[NonSerialized] object mValue;
		[NonSerialized] public Type expectedType = typeof(void);

		public Parameter() { }
		public Parameter(UnityEngine.Object obj, string field) { this.obj = obj; this.field = field; }
		public Parameter(object val) { mValue = val; }

		public object value
		{
			get
			{
				if (mValue != null) return mValue;
				if (obj == null || string.IsNullOrEmpty(@field)) return obj;
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				FieldInfo f = obj.GetType().GetField(@field, flags);
				if (f != null) return f.GetValue(obj);
				PropertyInfo p = obj.GetType().GetProperty(@field, flags);
				return p != null ? p.GetValue(obj, null) : null;
			}
			set { mValue = value; }
		}
	}

	const BindingFlags MethodFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

	object mTarget;
	string mMethodName;
	[NonSerialized] MethodInfo mMethod;
	[NonSerialized] Callback mCallback;
	Parameter[] mParameters;
	public bool oneShot;

	public EventDelegate() { }
	public EventDelegate(Callback call) { Set(call); }
	public EventDelegate(MonoBehaviour target, string methodName) { Set(target, methodName); }

	public MonoBehaviour target { get { return mTarget as MonoBehaviour; } set { Set(value, mMethodName); } }
	public string methodName { get { return mMethodName; } set { Set(mTarget as MonoBehaviour, value); } }

	public Parameter[] parameters
	{
		get
		{
			if (mParameters == null && Method != null && mCallback == null)
			{
				ParameterInfo[] info = mMethod.GetParameters();
				mParameters = new Parameter[info.Length];
				for (int i = 0; i < info.Length; i++) mParameters[i] = new Parameter { expectedType = info[i].ParameterType };
			}
			return mParameters;
		}
	}

	public bool isValid
	{
		get
		{
			if (mTarget is UnityEngine.Object o) return o != null && Method != null;
			return mCallback != null || Method != null;
		}
	}

	public bool isEnabled { get { return !(mTarget is Behaviour b) || b.enabled; } }

	public void Set(Callback call)
	{
		Clear();
		if (call == null) return;
		mCallback = call;
		mTarget = call.Target;
		mMethod = call.Method;
		mMethodName = call.Method.Name;
	}

	public void Set(MonoBehaviour target, string methodName)
	{
		Clear();
		mTarget = target;
		mMethodName = methodName;
	}

	MethodInfo Method
	{
		get
		{
			if (mMethod != null || mCallback != null || !(mTarget is MonoBehaviour target) || target == null || string.IsNullOrEmpty(mMethodName)) return mMethod;
			for (Type t = target.GetType(); t != null && mMethod == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(MethodFlags | BindingFlags.DeclaredOnly))
					if (m.Name == mMethodName && m.ReturnType == typeof(void)) { mMethod = m; break; }
			if (mMethod == null) Debug.LogError("Could not find method '" + mMethodName + "' on " + target.GetType());
			return mMethod;
		}
	}

	public void Clear()
	{
		mTarget = null;
		mMethodName = null;
		mMethod = null;
		mCallback = null;
		mParameters = null;
	}

	public bool Execute()
	{
		if (!isValid) return false;
		if (mCallback != null) { mCallback(); return true; }
		Parameter[] ps = parameters;
		object[] args = null;
		if (ps != null && ps.Length > 0)
		{
			args = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++) args[i] = ps[i].value;
		}
		try { mMethod.Invoke(mMethod.IsStatic ? null : mTarget, args); }
		catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
		catch (ArgumentException e) { Debug.LogError("Failed to call " + mMethodName + ": " + e.Message); }
		return true;
	}

	public override bool Equals(object obj)
	{
		if (obj == null) return !isValid;
		if (obj is Callback cb) return cb.Equals(mCallback) || (ReferenceEquals(cb.Target, mTarget) && cb.Method.Name == mMethodName);
		if (obj is EventDelegate d) return ReferenceEquals(mTarget, d.mTarget) && string.Equals(mMethodName, d.mMethodName);
		return false;
	}

	public override int GetHashCode() { return (mMethodName ?? "").GetHashCode(); }
	public override string ToString() { return mTarget == null ? mMethodName : mTarget.GetType() + "/" + mMethodName; }

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count;)
		{
			EventDelegate del = list[i];
			if (del != null)
			{
				del.Execute();
				if (i >= list.Count) break;
				if (list[i] != del) continue;
				if (del.oneShot) { list.RemoveAt(i); continue; }
			}
			++i;
		}
	}

	public static bool IsValid(List<EventDelegate> list)
	{
		if (list != null) foreach (EventDelegate del in list) if (del != null && del.isValid) return true;
		return false;
	}

	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		EventDelegate del = new EventDelegate(callback);
		list.Clear();
		list.Add(del);
		return del;
	}

	public static void Set(List<EventDelegate> list, EventDelegate del)
	{
		if (list == null) return;
		list.Clear();
		list.Add(del);
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }
	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		foreach (EventDelegate d in list) if (d != null && d.Equals(callback)) return d;
		EventDelegate del = new EventDelegate(callback) { oneShot = oneShot };
		list.Add(del);
		return del;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev.oneShot); }
	public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
	{
		if (list == null || ev == null) return;
		foreach (EventDelegate d in list) if (d != null && d.Equals(ev)) return;
		EventDelegate copy = new EventDelegate { mTarget = ev.mTarget, mMethodName = ev.mMethodName, mMethod = ev.mMethod, mCallback = ev.mCallback, oneShot = oneShot };
		if (ev.mParameters != null) copy.mParameters = (Parameter[])ev.mParameters.Clone();
		list.Add(copy);
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; i++)
			if (list[i] != null && list[i].Equals(callback)) { list.RemoveAt(i); return true; }
		return false;
	}

	public static bool Remove(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; i++)
			if (list[i] != null && list[i].Equals(ev)) { list.RemoveAt(i); return true; }
		return false;
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onClick;
	public BoolDelegate onPress;

	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

public class UICamera : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);

	public class MouseOrTouch
	{
		public Vector2 pos;
		public GameObject current;
		public GameObject pressed;
	}

	public bool allowMultiTouch = true;

	public static VoidDelegate onClick;
	public static BoolDelegate onPress;
	public static VectorDelegate onDrag;
	public static VoidDelegate onDragEnd;

	public static RaycastHit lastHit;
	public static MouseOrTouch currentTouch;
	public static GameObject hoveredObject;
	static int touching;

	/// <summary>
	/// Only Click sets this count, to 1 for the length of that call, so it reads 0 at any other
	/// time; NGUI counts the touches and buttons actually held.
	/// </summary>
	public static int touchCount { get { return touching; } }

	// Sends funcName to the object's components (SendMessage semantics), as NGUI's UICamera.Notify does.
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		if (obj == null) go.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	// The host's click: a tap on go (press, release, click), the way NGUI delivers it.
	public static void Click(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return;
		// NGUI's raycast passes over a disabled collider
		Collider collider = go.GetComponent<Collider>();
		if (collider != null && !collider.enabled) return;
		Vector3 p = go.transform.position;
		lastHit = new RaycastHit { point = p };
		// In this stub the touch position is always the screen centre, and lastHit's point is the
		// object's position, wherever the object sits on screen; NGUI takes both from the real
		// pointer and its raycast.
		currentTouch = new MouseOrTouch { pos = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f), current = go, pressed = go };
		hoveredObject = go;
		touching = 1;
		Input.Tap();
		try
		{
			if (onPress != null) onPress(go, true);
			Notify(go, "OnPress", true);
			if (onPress != null) onPress(go, false);
			Notify(go, "OnPress", false);
			if (onClick != null) onClick(go);
			Notify(go, "OnClick", null);
		}
		finally
		{
			touching = 0;
			currentTouch = null;
		}
	}
}

/// <summary>
/// This stub reacts only to OnClick and has no OnHover or OnPress handler, so hoverSprite and
/// pressedSprite are never shown. SetState also puts the colour in place at once, where NGUI's
/// UIButton tweens it.
/// </summary>
public class UIButton : MonoBehaviour
{
	enum State { Normal, Hover, Pressed, Disabled }

	public static UIButton current;

	public GameObject tweenTarget;
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public Color disabledColor = Color.grey;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
	string mNormalSprite;
	Color? mDefaultColor;
	State mState = State.Normal;

	GameObject Target { get { return tweenTarget != null ? tweenTarget : gameObject; } }
	UISprite Sprite { get { return Target.GetComponent<UISprite>(); } }

	public string normalSprite
	{
		get { if (mNormalSprite == null && Sprite != null) mNormalSprite = Sprite.spriteName; return mNormalSprite; }
		set { mNormalSprite = value; if (mState == State.Normal && Sprite != null) Sprite.spriteName = value; }
	}

	public Color defaultColor
	{
		get { UIWidget w = Target.GetComponent<UIWidget>(); return mDefaultColor ?? (w != null ? w.color : Color.white); }
		set { mDefaultColor = value; UIWidget w = Target.GetComponent<UIWidget>(); if (w != null && mState == State.Normal) w.color = value; }
	}

	public bool isEnabled
	{
		get
		{
			// With no Collider this stub gives true; NGUI's UIButton gives false unless it finds
			// an enabled Collider or Collider2D.
			if (!enabled) return false;
			Collider col = GetComponent<Collider>();
			return col == null || col.enabled;
		}
		set
		{
			if (isEnabled == value) return;
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
			else enabled = value;
			SetState(value ? State.Normal : State.Disabled);
		}
	}

	void SetState(State s)
	{
		string normal = normalSprite;
		mState = s;
		UIWidget w = Target.GetComponent<UIWidget>();
		if (w != null && mDefaultColor == null) mDefaultColor = w.color;
		if (w != null) w.color = s == State.Disabled ? disabledColor : mDefaultColor.Value;
		UISprite sp = Sprite;
		if (sp == null) return;
		string name = s == State.Hover ? hoverSprite : s == State.Pressed ? pressedSprite : s == State.Disabled ? disabledSprite : normal;
		sp.spriteName = string.IsNullOrEmpty(name) ? normal : name;
	}

	protected virtual void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}

/// <summary>
/// This stub never applies the hover scale: on release the target returns to its first scale,
/// whereas NGUI returns to the hover scale while the pointer is still over the button.
/// </summary>
public class UIButtonScale : MonoBehaviour
{
	public Transform tweenTarget;
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	public float duration = 0.2f;
	Vector3? mScale;

	void OnPress(bool isPressed)
	{
		if (!enabled) return;
		Transform t = tweenTarget != null ? tweenTarget : transform;
		if (mScale == null) mScale = t.localScale;
		TweenScale.Begin(t.gameObject, duration, isPressed ? Vector3.Scale(mScale.Value, pressed) : mScale.Value).method = UITweener.Method.EaseInOut;
	}
}

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick }

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren;

	/// <summary>
	/// The OnMouseOver and OnMouseOut triggers never send in this stub, since it has no OnHover
	/// handler; NGUI's UIButtonMessage sends them on hover.
	/// </summary>
	void OnClick() { if (enabled && trigger == Trigger.OnClick) Send(); }
	void OnDoubleClick() { if (enabled && trigger == Trigger.OnDoubleClick) Send(); }
	void OnPress(bool isPressed) { if (enabled && ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease))) Send(); }

	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		GameObject t = target != null ? target : gameObject;
		if (includeChildren)
		{
			foreach (Transform c in t.GetComponentsInChildren<Transform>()) c.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		}
		else t.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIToggle : MonoBehaviour
{
	public static List<UIToggle> list = new List<UIToggle>();
	public static UIToggle current;

	public int group;
	public UIWidget activeSprite;
	public bool startsActive;
	public bool optionCanBeNone;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	bool mIsActive = true;
	bool mStarted;

	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set { if (!mStarted) startsActive = value; else if (group == 0 || value || optionCanBeNone || !mStarted) Set(value); }
	}

	void Awake() { list.Add(this); }
	void OnDestroy() { list.Remove(this); }

	void Start()
	{
		if (mStarted) return;
		mIsActive = !startsActive;
		mStarted = true;
		Set(startsActive);
	}

	void OnClick() { if (enabled) value = !value; }

	void Set(bool state)
	{
		if (mIsActive == state) return;
		if (group != 0 && state)
		{
			foreach (UIToggle t in list.ToArray())
				if (t != this && t.group == group && t.mStarted && t.mIsActive) t.Set(false);
		}
		mIsActive = state;
		// This stub sets the alpha at once; NGUI fades the active sprite with a short tween unless
		// instantTween is set.
		if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
		UIToggle prev = current;
		current = this;
		try { EventDelegate.Execute(onChange); }
		finally { current = prev; }
	}
}

public class UIInput : MonoBehaviour
{
	public static UIInput current;

	public UILabel label;
	public int characterLimit;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string mValue = "";
	string mDefaultText;

	public string defaultText
	{
		get { return mDefaultText ?? (label != null ? label.text : ""); }
		set { mDefaultText = value; if (string.IsNullOrEmpty(mValue) && label != null) label.text = value; }
	}

	public string value
	{
		get { return mValue; }
		set
		{
			string v = value ?? "";
			if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
			if (v == mValue) return;
			mValue = v;
			if (label != null) label.text = string.IsNullOrEmpty(v) ? defaultText : v;
			UIInput prev = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = prev; }
		}
	}

	public void Submit()
	{
		if (!gameObject.activeInHierarchy) return;
		UIInput prev = current;
		current = this;
		try { EventDelegate.Execute(onSubmit); }
		finally { current = prev; }
	}
}

public class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;

	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public UILabel textLabel;
	public GameObject eventReceiver;
	public string functionName = "OnSelectionChange";
	string mSelectedItem;

	public string value
	{
		get { return mSelectedItem; }
		set
		{
			if (mSelectedItem == value) return;
			mSelectedItem = value;
			if (textLabel != null) textLabel.text = value;
			UIPopupList prev = current;
			current = this;
			try
			{
				if (EventDelegate.IsValid(onChange)) EventDelegate.Execute(onChange);
				else if (eventReceiver != null && !string.IsNullOrEmpty(functionName)) eventReceiver.SendMessage(functionName, mSelectedItem, SendMessageOptions.DontRequireReceiver);
			}
			finally { current = prev; }
		}
	}

	void Start()
	{
		if (string.IsNullOrEmpty(mSelectedItem) && items.Count > 0) value = items[0];
	}
}

/// <summary>
/// This stub holds only the reference and has no press, drag or scroll handlers, so nothing reaches
/// the scroll view; NGUI's UIDragScrollView forwards those events to it.
/// </summary>
public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}

public class UIDragDropItem : MonoBehaviour
{
	protected Transform mParent;
	protected bool mDragging;

	protected virtual void StartDragging()
	{
		if (mDragging) return;
		mDragging = true;
		mParent = transform.parent;
	}

	/// <summary>
	/// This stub ignores surface and always puts the item back under the parent it had when the
	/// drag began; NGUI's moves it into a drag-drop container found under the surface, if there is
	/// one.
	/// </summary>
	protected virtual void OnDragDropRelease(GameObject surface)
	{
		mDragging = false;
		if (mParent != null && transform.parent != mParent) transform.parent = mParent;
		if (mParent != null)
		{
			UIGrid grid = mParent.GetComponent<UIGrid>();
			if (grid != null) grid.repositionNow = true;
		}
	}

	void OnDragStart() { if (enabled) StartDragging(); }
	void OnDragEnd() { if (mDragging) OnDragDropRelease(UICamera.hoveredObject); }
}
