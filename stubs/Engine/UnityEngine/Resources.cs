// Stands in for Unity's Resources, ResourceRequest and AssetBundle.
// Resources.Load(path[, type]) builds the view <ViewsRoot>/<path>.json (ViewsRoot: settable; default the folder "002_AlleFen/Resources"
// found walking up from the current directory) into an inactive template GameObject (a prefab: Instantiate clones it). No JSON: null.
// Art types (Texture, Texture2D, Material, AudioClip, AnimationClip, Mesh, Shader...) asked for by type give a blank placeholder
// named after the path; TextAsset reads <path>.txt/.bytes/.json if present.
// View JSON: {"name":..,"active":true,"layer":0,"tag":"..","position":[x,y,z],"euler":[x,y,z],"scale":[x,y,z],
//   "components":[{"type":"UILabel","enabled":true,"fields":{"text":"..","target":{"ref":"Child/Path","component":"UISprite"}}}],
//   "children":[...]}. Field values: numbers, strings, bools, enums (name or number), Vector2/3/4, Quaternion, Rect, Color ([r,g,b,a]),
//   {"ref":"path in tree"} (""=root) for a GameObject/Transform/component, {"asset":"path"} for Resources.Load, arrays/lists, objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		static string root;
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static string ViewsRoot
		{
			get
			{
				if (root != null) return root;
				for (DirectoryInfo d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
				{
					string p = Path.Combine(d.FullName, "002_AlleFen", "Resources");
					if (Directory.Exists(p)) return root = p;
				}
				return null;
			}
			set { root = value; cache.Clear(); }
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type type)
		{
			if (path == null) return null;
			type = type ?? typeof(Object);
			string key = path + "|" + type.FullName;
			if (cache.TryGetValue(key, out Object hit) && hit) return hit;
			Object result = LoadNew(path, type);
			if (result != null) cache[key] = result;
			return result;
		}

		static Object LoadNew(string path, Type type)
		{
			string dir = ViewsRoot;
			string file = dir == null ? null : Path.Combine(dir, path.Replace('\\', '/'));
			// With no type given, only a view JSON is looked for, so a path that has only a text
			// file gives null; Unity's untyped Load returns whatever asset sits at the path, a
			// TextAsset included.
			if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				if (file == null || !File.Exists(file + ".json")) return null;
				GameObject go = Views.Build(File.ReadAllText(file + ".json"), Path.GetFileName(path));
				if (type == typeof(Object) || type == typeof(GameObject)) return go;
				return go.GetComponent(type);
			}
			string shortName = Path.GetFileName(path);
			if (typeof(TextAsset).IsAssignableFrom(type))
			{
				foreach (string ext in new[] { ".txt", ".bytes", ".json", ".xml", ".csv", "" })
					if (file != null && File.Exists(file + ext)) return new TextAsset { name = shortName, bytes = File.ReadAllBytes(file + ext) };
				return null;
			}
			return Placeholder(type, shortName);
		}

		internal static Object Placeholder(Type type, string name)
		{
			Object o;
			if (type == typeof(Texture) || type == typeof(Texture2D)) o = new Texture2D(2, 2);
			else if (type == typeof(Material)) o = new Material((Shader)null);
			else if (type == typeof(Shader)) return Shader.Find(name);
			else if (type.IsAbstract || type == typeof(RenderTexture)) return null;
			else
			{
				try { o = (Object)Activator.CreateInstance(type, true); }
				catch (MissingMethodException) { return null; }
			}
			o.name = name;
			return o;
		}

		/// <summary>
		/// The request is already complete when it is returned, because the asset was loaded
		/// synchronously; in Unity the asset arrives over later frames.
		/// </summary>
		public static ResourceRequest LoadAsync(string path) { return new ResourceRequest { asset = Load(path) }; }
		public static ResourceRequest LoadAsync(string path, Type type) { return new ResourceRequest { asset = Load(path, type) }; }
		public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
		/// <summary>
		/// Gives at most the one asset at the path itself, whereas Unity loads every asset in the
		/// folder of that name.
		/// </summary>
		public static Object[] LoadAll(string path) { Object o = Load(path); return o == null ? new Object[0] : new[] { o }; }
		/// <summary>
		/// UnloadAsset does nothing, and UnloadUnusedAssets frees nothing and returns a bare
		/// AsyncOperation, unlike Unity, which releases the memory.
		/// </summary>
		public static void UnloadAsset(Object asset) { }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
		/// <summary>
		/// Goes through Object.FindObjectsOfType, so objects on inactive GameObjects and assets are
		/// left out, although Unity's FindObjectsOfTypeAll includes both.
		/// </summary>
		public static Object[] FindObjectsOfTypeAll(Type type) { return Object.FindObjectsOfType(type); }
	}

	public sealed class ResourceRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	// A bundle's bytes are read as a view JSON (see Resources); its mainAsset is that view, or null.
	public sealed class AssetBundle : Object
	{
		public Object mainAsset { get; internal set; }
		public static AssetBundle CreateFromMemoryImmediate(byte[] binary)
		{
			AssetBundle b = new AssetBundle();
			try { b.mainAsset = Views.Build(Encoding.UTF8.GetString(binary ?? new byte[0]), "bundle"); }
			catch (Exception e) when (e is JsonException || e is InvalidOperationException || e is ArgumentException) { }
			return b;
		}
		public static AssetBundle CreateFromFile(string path) { return File.Exists(path) ? CreateFromMemoryImmediate(File.ReadAllBytes(path)) : null; }
		public bool Contains(string name) { return mainAsset != null && mainAsset.name == name; }
		/// <summary>
		/// The name is ignored and mainAsset always comes back, whereas a Unity bundle looks up the
		/// named asset among the several it can hold.
		/// </summary>
		public Object Load(string name) { return mainAsset; }
		public Object Load(string name, Type type) { return mainAsset == null ? null : type.IsInstanceOfType(mainAsset) ? mainAsset : (mainAsset as GameObject)?.GetComponent(type); }
		public Object LoadAsset(string name, Type type) { return Load(name, type); }
		public Object[] LoadAll() { return mainAsset == null ? new Object[0] : new[] { mainAsset }; }
		public Object[] LoadAll(Type type) { return Array.FindAll(LoadAll(), type.IsInstanceOfType); }
		public void Unload(bool unloadAllLoadedObjects) { if (unloadAllLoadedObjects && mainAsset != null) DestroyImmediate(mainAsset); }
	}

	static class Views
	{
		internal static GameObject Build(string json, string defaultName)
		{
			using (JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
			{
				List<KeyValuePair<Component, JsonElement>> pending = new List<KeyValuePair<Component, JsonElement>>();
				GameObject go = Node(doc.RootElement, null, defaultName, pending);
				foreach (KeyValuePair<Component, JsonElement> p in pending)
					foreach (JsonProperty f in p.Value.EnumerateObject()) SetMember(p.Key, f.Name, f.Value, go);
				return go;
			}
		}

		static GameObject Node(JsonElement e, Transform parent, string defaultName, List<KeyValuePair<Component, JsonElement>> pending)
		{
			GameObject go = new GameObject(e.TryGetProperty("name", out JsonElement n) ? n.GetString() : defaultName);
			if (parent == null) go.isPrefab = true;
			else { go.transform.parentT = parent; parent.children.Add(go.transform); }
			if (e.TryGetProperty("active", out JsonElement a)) go.activeSelfFlag = a.GetBoolean();
			if (e.TryGetProperty("layer", out JsonElement l)) go.layer = l.GetInt32();
			if (e.TryGetProperty("tag", out JsonElement t)) go.tag = t.GetString();
			if (e.TryGetProperty("position", out JsonElement p)) go.transform.localPosition = (Vector3)Convert(p, typeof(Vector3), go);
			if (e.TryGetProperty("euler", out JsonElement r)) go.transform.localEulerAngles = (Vector3)Convert(r, typeof(Vector3), go);
			if (e.TryGetProperty("scale", out JsonElement s)) go.transform.localScale = (Vector3)Convert(s, typeof(Vector3), go);
			// a type listed twice is two components (a prefab may carry two scripts of one kind)
			List<Component> listed = new List<Component>();
			if (e.TryGetProperty("components", out JsonElement comps))
				foreach (JsonElement c in comps.EnumerateArray())
				{
					string typeName = c.GetProperty("type").GetString();
					Type type = Lookup.FindType(typeName);
					if (type == null || !typeof(Component).IsAssignableFrom(type)) { Debug.LogWarning("View " + go.name + ": unknown component " + typeName); continue; }
					Component comp = type == typeof(Transform) ? go.transform : Array.Find(go.GetComponents(type), x => !listed.Contains(x)) ?? go.AddComponentNoAwake(type);
					listed.Add(comp);
					if (c.TryGetProperty("enabled", out JsonElement en) && comp is Behaviour b) b.enabled = en.GetBoolean();
					if (c.TryGetProperty("fields", out JsonElement fields)) pending.Add(new KeyValuePair<Component, JsonElement>(comp, fields));
				}
			if (e.TryGetProperty("children", out JsonElement children))
				foreach (JsonElement c in children.EnumerateArray()) Node(c, go.transform, "GameObject", pending);
			return go;
		}

		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static void SetMember(object target, string name, JsonElement value, GameObject root)
		{
			for (Type t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Any);
				if (f != null) { f.SetValue(target, Convert(value, f.FieldType, root)); return; }
				PropertyInfo p = t.GetProperty(name, Any);
				if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0) { p.SetValue(target, Convert(value, p.PropertyType, root)); return; }
			}
			Debug.LogWarning("View " + root.name + ": " + target.GetType().Name + " has no member " + name);
		}

		static float F(JsonElement a, int i, float def) { return i < a.GetArrayLength() ? a[i].GetSingle() : def; }

		static object Convert(JsonElement v, Type type, GameObject root)
		{
			if (v.ValueKind == JsonValueKind.Null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (Nullable.GetUnderlyingType(type) is Type under) type = under;
			if (type == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
			if (type.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(type, v.GetString(), true) : Enum.ToObject(type, v.GetInt64());
			if (type == typeof(bool)) return v.ValueKind == JsonValueKind.Number ? v.GetInt32() != 0 : v.GetBoolean();
			if (type.IsPrimitive || type == typeof(decimal)) return System.Convert.ChangeType(v.ValueKind == JsonValueKind.String ? (object)v.GetString() : v.GetDouble(), type, System.Globalization.CultureInfo.InvariantCulture);
			if (v.ValueKind == JsonValueKind.Array)
			{
				if (type == typeof(Vector2)) return new Vector2(F(v, 0, 0f), F(v, 1, 0f));
				if (type == typeof(Vector3)) return new Vector3(F(v, 0, 0f), F(v, 1, 0f), F(v, 2, 0f));
				if (type == typeof(Vector4)) return new Vector4(F(v, 0, 0f), F(v, 1, 0f), F(v, 2, 0f), F(v, 3, 0f));
				if (type == typeof(Quaternion)) return v.GetArrayLength() == 3 ? Quaternion.Euler(F(v, 0, 0f), F(v, 1, 0f), F(v, 2, 0f)) : new Quaternion(F(v, 0, 0f), F(v, 1, 0f), F(v, 2, 0f), F(v, 3, 1f));
				if (type == typeof(Color)) return new Color(F(v, 0, 0f), F(v, 1, 0f), F(v, 2, 0f), F(v, 3, 1f));
				if (type == typeof(Color32)) return new Color32((byte)F(v, 0, 0f), (byte)F(v, 1, 0f), (byte)F(v, 2, 0f), (byte)F(v, 3, 255f));
				if (type == typeof(Rect)) return new Rect(F(v, 0, 0f), F(v, 1, 0f), F(v, 2, 0f), F(v, 3, 0f));
				if (type.IsArray)
				{
					Type et = type.GetElementType();
					Array arr = Array.CreateInstance(et, v.GetArrayLength());
					int i = 0;
					foreach (JsonElement x in v.EnumerateArray()) arr.SetValue(Convert(x, et, root), i++);
					return arr;
				}
				if (typeof(IList).IsAssignableFrom(type) && type.IsGenericType)
				{
					Type et = type.GetGenericArguments()[0];
					IList list = (IList)Activator.CreateInstance(type);
					foreach (JsonElement x in v.EnumerateArray()) list.Add(Convert(x, et, root));
					return list;
				}
			}
			if (v.ValueKind == JsonValueKind.Object && v.TryGetProperty("ref", out JsonElement r)) return Ref(root, r.GetString(), v.TryGetProperty("component", out JsonElement c) ? c.GetString() : null, type);
			if (v.ValueKind == JsonValueKind.Object && v.TryGetProperty("asset", out JsonElement asset)) return Resources.Load(asset.GetString(), type);
			if (v.ValueKind == JsonValueKind.String && typeof(Object).IsAssignableFrom(type)) return Resources.Load(v.GetString(), type);
			if (v.ValueKind == JsonValueKind.Object)
			{
				object o = Activator.CreateInstance(type, true);
				foreach (JsonProperty p in v.EnumerateObject()) SetMember(o, p.Name, p.Value, root);
				return o;
			}
			throw new ArgumentException("View " + root.name + ": cannot read " + v.GetRawText() + " as " + type.Name);
		}

		static object Ref(GameObject root, string path, string component, Type type)
		{
			Transform t = string.IsNullOrEmpty(path) || path == "." ? root.transform : root.transform.Find(path);
			if (t == null && path.StartsWith(root.name + "/")) t = root.transform.Find(path.Substring(root.name.Length + 1));
			if (t == null) { Debug.LogWarning("View " + root.name + ": no object at " + path); return null; }
			if (component != null) return t.gameObject.GetComponent(component);
			if (type == typeof(GameObject) || type == typeof(Object) || type == typeof(object)) return t.gameObject;
			return t.gameObject.GetComponent(type);
		}
	}
}
