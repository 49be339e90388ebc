using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Brings tables and resource bundles up to the server's version before the game starts. The
/// server's file list (HttpPath/filelist.config, "path=md5=length" lines, paths relative to the
/// local data root) is compared with the local copy in the config folder; each file that is
/// missing or whose md5 differs is downloaded, then the local list is rewritten. With no HttpPath,
/// or when the list cannot be fetched, the files already on disk are used. onFinish runs once in
/// every case.
/// </summary>
public static class ResourceDownload
{
	public static Coroutine StartDownload (Action onFinish)
	{
		return Common.StartDontDestroyCoroutine (Download_impl (onFinish));
	}

	private static IEnumerator Download_impl (Action onFinish)
	{
		if (string.IsNullOrEmpty (RuntimeCommon._localPath)) {
			RuntimeCommon.Initialize ();
		}
		if (!string.IsNullOrEmpty (RuntimeCommon.HttpPath)) {
			WWW listRequest = new WWW (RuntimeCommon.HttpPath + "/" + RuntimeCommon.FileListName);
			yield return listRequest;
			if (!string.IsNullOrEmpty (listRequest.error)) {
				RuntimeCommon.LogWarning ("ResourceDownload: file list not fetched, using local files. error: " + listRequest.error);
			} else {
				string localListPath = RuntimeCommon.PersistentDataConfigPath + RuntimeCommon.FileListName;
				Dictionary<string, string> localMd5 = ReadList (System.IO.File.Exists (localListPath) ? RuntimeCommon.GetStringByFile (localListPath) : string.Empty);
				string[] lines = RuntimeCommon.GetStringByBuffer (listRequest.bytes).Split ('\n');
				List<string> newList = new List<string> ();
				for (int i = 0; i < lines.Length; i++) {
					string path = string.Empty, md5 = string.Empty;
					long length = 0;
					if (!RuntimeCommon.GetFileMD5 (lines [i].Trim (), ref path, ref md5, ref length)) {
						continue;
					}
					string localFile = RuntimeCommon._localPath + "/" + RuntimeCommon.FormatPath (path);
					string haveMd5;
					if (localMd5.TryGetValue (path, out haveMd5) && haveMd5 == md5 && System.IO.File.Exists (localFile)) {
						newList.Add (lines [i].Trim ());
						continue;
					}
					WWW fileRequest = new WWW (RuntimeCommon.HttpPath + "/" + RuntimeCommon.FormatPath (path));
					yield return fileRequest;
					if (!string.IsNullOrEmpty (fileRequest.error)) {
						RuntimeCommon.LogWarning ("ResourceDownload: " + path + " not fetched, keeping the local one. error: " + fileRequest.error);
						if (haveMd5 != null) {
							newList.Add (string.Format ("{0}={1}={2}", path, haveMd5, length));
						}
						continue;
					}
					RuntimeCommon.CreateFile (localFile, fileRequest.bytes);
					newList.Add (lines [i].Trim ());
				}
				RuntimeCommon.CreateFile (localListPath, RuntimeCommon.GetBytesFromString (string.Join ("\n", newList.ToArray ())));
			}
		}
		// the tables are read once they are up to date
		TableManager.Instance.Initialize ();
		if (onFinish != null) {
			onFinish ();
		}
	}

	private static Dictionary<string, string> ReadList (string text)
	{
		Dictionary<string, string> result = new Dictionary<string, string> ();
		string[] lines = text.Split ('\n');
		for (int i = 0; i < lines.Length; i++) {
			string path = string.Empty, md5 = string.Empty;
			long length = 0;
			if (RuntimeCommon.GetFileMD5 (lines [i].Trim (), ref path, ref md5, ref length)) {
				result [path] = md5;
			}
		}
		return result;
	}
}
