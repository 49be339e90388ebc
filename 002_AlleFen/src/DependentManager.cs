using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Asset bundles that other bundles depend on: which bundles each bundle needs (read from the
/// config folder, one "bundle=dep1,dep2" line per bundle, paths as ResourceManager writes them),
/// which dependencies are loaded, and which bundles still use each one. A dependency is unloaded
/// when its last user is removed.
/// </summary>
public class DependentManager
{
	public const string DependentFileName = "dependent.config";

	private class DependentAsset
	{
		public AssetBundle bundle;
		public List<string> users = new List<string> ();
	}

	private static DependentManager instance;
	private readonly Dictionary<string, List<string>> dependencies = new Dictionary<string, List<string>> ();
	private readonly Dictionary<string, DependentAsset> loaded = new Dictionary<string, DependentAsset> ();

	public static DependentManager Instance {
		get {
			if (instance == null) {
				instance = new DependentManager ();
			}
			return instance;
		}
	}

	public void ReadDependenInfo ()
	{
		dependencies.Clear ();
		string file = RuntimeCommon.PersistentDataConfigPath + DependentFileName;
		if (!File.Exists (file)) {
			return;
		}
		string[] lines = RuntimeCommon.GetStringByFile (file).Split ('\n');
		for (int i = 0; i < lines.Length; i++) {
			string[] parts = lines [i].Trim ().Split ('=');
			if (parts.Length < 2 || string.IsNullOrEmpty (parts [0])) {
				continue;
			}
			List<string> deps = new List<string> ();
			string[] names = parts [1].Split (',');
			for (int j = 0; j < names.Length; j++) {
				string name = RuntimeCommon.FormatPath (names [j].Trim ()).ToLower ();
				if (!string.IsNullOrEmpty (name)) {
					deps.Add (name);
				}
			}
			dependencies [RuntimeCommon.FormatPath (parts [0].Trim ()).ToLower ()] = deps;
		}
	}

	public List<string> GetRelativeDependentAssets (string path)
	{
		List<string> deps;
		if (path != null && dependencies.TryGetValue (path.ToLower (), out deps)) {
			return deps;
		}
		return null;
	}

	public bool GetIsHaveAssets (string dependent)
	{
		return loaded.ContainsKey (dependent);
	}

	public void CreatNewDependentAssets (string dependent, AssetBundle bundle, string user)
	{
		DependentAsset asset;
		if (!loaded.TryGetValue (dependent, out asset)) {
			asset = new DependentAsset ();
			loaded.Add (dependent, asset);
		}
		asset.bundle = bundle;
		AddUseAssetPath (dependent, user);
	}

	public void AddUseAssetPath (string dependent, string user)
	{
		DependentAsset asset;
		if (loaded.TryGetValue (dependent, out asset) && !asset.users.Contains (user)) {
			asset.users.Add (user);
		}
	}

	/// <summary>
	/// The bundle at path no longer uses its dependencies.
	/// </summary>
	public void RemoveDependentAsset (string path)
	{
		if (string.IsNullOrEmpty (path)) {
			return;
		}
		string user = path.ToLower ();
		List<string> empty = new List<string> ();
		foreach (KeyValuePair<string, DependentAsset> pair in loaded) {
			if (pair.Value.users.Remove (user) && pair.Value.users.Count == 0) {
				empty.Add (pair.Key);
			}
		}
		for (int i = 0; i < empty.Count; i++) {
			AssetBundle bundle = loaded [empty [i]].bundle;
			loaded.Remove (empty [i]);
			if (bundle != null) {
				bundle.Unload (false);
			}
		}
	}
}
