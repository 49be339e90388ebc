// Stands in for Unity's Instantiate: deep-clones a GameObject tree with its components; serialized fields (public or [SerializeField],
// not [NonSerialized]; every field from a Resources template or of a stand-in type) are copied by reflection, references into the cloned tree remapped; then Awake/OnEnable run on the clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	static class Cloner
	{
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo == null)
			{
				Object copy = (Object)CloneShallow(original);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneTree(srcGo, null, map);
			root.name = srcGo.name + "(Clone)";
			if (position.HasValue) root.transform.localPosition = position.Value;
			if (rotation.HasValue) root.transform.localRotation = rotation.Value;
			foreach (KeyValuePair<object, object> kv in new List<KeyValuePair<object, object>>(map))
				if (kv.Key is Component src && !(src is Transform)) CopyFields(src, kv.Value, map);
			List<GameObject> sub = root.Subtree();
			foreach (GameObject g in sub)
				foreach (Component c in g.components.ToArray()) Lifecycle.Added(c);
			return original is Component oc ? (Object)map[oc] : root;
		}

		static object CloneShallow(object o)
		{
			return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name);
			go.activeSelfFlag = src.activeSelfFlag;
			go.layer = src.layer;
			go.tag = src.tag;
			map[src] = go;
			map[src.transform] = go.transform;
			if (parent != null) { go.transform.parentT = parent; parent.children.Add(go.transform); }
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = Lifecycle.Create(c.GetType());
				copy.Attach(go);
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform ch in src.transform.children) if (!ch.destroyed) CloneTree(ch.gameObject, go.transform, map);
			return go;
		}

		internal static IEnumerable<FieldInfo> SerializedFields(Type type, bool all)
		{
			for (Type t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					if (all || f.IsPublic || f.IsDefined(typeof(SerializeField), true)) yield return f;
				}
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			bool all = ((Component)src).transform.InPrefab() || src.GetType().Assembly == typeof(Component).Assembly;
			foreach (FieldInfo f in SerializedFields(src.GetType(), all))
			{
				object v = f.GetValue(src);
				if (Copy(v, f.FieldType, map, out object c)) f.SetValue(dst, c);
			}
		}

		static bool Copy(object v, Type type, Dictionary<object, object> map, out object result)
		{
			result = v;
			if (v == null || v is string || type.IsPrimitive || type.IsEnum) return true;
			if (v is Object uo) { result = map.TryGetValue(uo, out object m) ? m : v; return true; }
			Type vt = v.GetType();
			if (vt.IsValueType)
			{
				if (vt.Namespace == "UnityEngine" || vt.IsPrimitive || vt.IsEnum) return true;
				object boxed = v;
				CopyPlain(v, boxed, map);
				result = boxed;
				return true;
			}
			if (v is Array arr)
			{
				Type et = vt.GetElementType();
				Array na = Array.CreateInstance(et, arr.Length);
				for (int i = 0; i < arr.Length; i++) { Copy(arr.GetValue(i), et, map, out object e); na.SetValue(e, i); }
				result = na;
				return true;
			}
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type et = vt.GetGenericArguments()[0];
				IList nl = (IList)Activator.CreateInstance(vt);
				foreach (object o in (IList)v) { Copy(o, et, map, out object e); nl.Add(e); }
				result = nl;
				return true;
			}
			// A plain serializable class gets a fresh copy for each field that holds it, so two
			// fields sharing one instance end up with separate copies. Unity behaves the same way
			// for such classes.
			if (vt.IsDefined(typeof(SerializableAttribute), false) && !(v is IEnumerable) && !(v is Delegate))
			{
				object n;
				try { n = Activator.CreateInstance(vt, true); } catch (MissingMethodException) { return false; }
				CopyPlain(v, n, map);
				result = n;
				return true;
			}
			return false;
		}

		static void CopyPlain(object src, object dst, Dictionary<object, object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					if (Copy(f.GetValue(src), f.FieldType, map, out object c)) f.SetValue(dst, c);
				}
		}
	}
}
