// Stands in for Unity's message dispatch (SendMessage/BroadcastMessage/Invoke by method name, any access level; SendMessage starts a coroutine method) and type lookup by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	static class Messages
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static MethodInfo Find(Type type, string name, int args, object value)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(All))
				{
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length != args) continue;
					if (args == 1 && value != null && !ps[0].ParameterType.IsInstanceOfType(value)) continue;
					return m;
				}
			return null;
		}

		internal static object SafeInvoke(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return null;
		}

		internal static object Invoke(Component target, string name, object value, bool hasValue)
		{
			MethodInfo m = hasValue ? Find(target.GetType(), name, 1, value) ?? Find(target.GetType(), name, 0, null) : Find(target.GetType(), name, 0, null) ?? Find(target.GetType(), name, 1, null);
			if (m == null) { Debug.LogError("Method " + name + " not found on " + target.GetType().Name); return null; }
			return SafeInvoke(target, m, m.GetParameters().Length == 1 ? new[] { value } : null);
		}

		internal static bool Send(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				MethodInfo m = hasValue ? Find(c.GetType(), name, 1, value) ?? Find(c.GetType(), name, 0, null) : Find(c.GetType(), name, 0, null) ?? Find(c.GetType(), name, 1, null);
				if (m == null) continue;
				any = true;
				object arg = value;
				if (m.GetParameters().Length == 1 && arg == null && m.GetParameters()[0].ParameterType.IsValueType) arg = Activator.CreateInstance(m.GetParameters()[0].ParameterType);
				// a method that returns IEnumerator runs as a coroutine, as Unity's SendMessage starts it
				if (SafeInvoke(c, m, m.GetParameters().Length == 1 ? new[] { arg } : null) is System.Collections.IEnumerator routine) ((MonoBehaviour)c).StartCoroutine(routine);
			}
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
			return any;
		}
	}

	static class Lookup
	{
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		internal static bool IsNamed(Type t, string name) { return t.Name == name || t.FullName == name; }

		internal static Type FindType(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			if (types.TryGetValue(name, out Type found)) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] list;
				try { list = a.GetTypes(); }
				catch (ReflectionTypeLoadException e) { list = Array.FindAll(e.Types, t => t != null); }
				foreach (Type t in list)
					if (IsNamed(t, name) && (found == null || t.FullName == name)) found = t;
			}
			types[name] = found;
			return found;
		}
	}
}
