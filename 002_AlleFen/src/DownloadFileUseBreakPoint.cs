using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// One file fetched to localPath/fileName, resumable: the part received so far is kept beside it
/// with the break-point extension, and a restart asks only for the rest (an HTTP Range from the
/// larger of startPoint and that part's length). The owner calls OnUpdate() each frame.
/// </summary>
public class DownloadFileUseBreakPoint
{
	public delegate void CallBack (bool succeed, string fileName, byte[] buffer, string error);

	private WWW www;
	private CallBack callBack;
	private readonly string fileName;
	private readonly string filePath;
	private readonly string partPath;
	private long received;

	public DownloadFileUseBreakPoint (string url, string localPath, string fileName, CallBack callBack, long startPoint, long speed)
	{
		this.fileName = fileName;
		this.callBack = callBack;
		filePath = Path.Combine (localPath, fileName);
		partPath = filePath + RuntimeCommon.BreakPointExtension;
		if (File.Exists (partPath)) {
			received = new FileInfo (partPath).Length;
		}
		if (startPoint > received) {
			startPoint = received;
		}
		received = startPoint;
		Dictionary<string, string> headers = new Dictionary<string, string> ();
		if (received > 0) {
			headers ["Range"] = "bytes=" + received + "-";
		}
		www = new WWW (url, null, headers);
	}

	public float percent {
		get { return www == null ? 1f : www.progress; }
	}

	public void OnUpdate ()
	{
		if (www == null || !www.isDone) {
			return;
		}
		WWW done = www;
		www = null;
		CallBack cb = callBack;
		callBack = null;
		if (!string.IsNullOrEmpty (done.error)) {
			if (cb != null) {
				cb (false, fileName, null, done.error);
			}
			return;
		}
		byte[] buffer;
		try {
			string directory = Path.GetDirectoryName (filePath);
			if (!string.IsNullOrEmpty (directory) && !Directory.Exists (directory)) {
				Directory.CreateDirectory (directory);
			}
			using (FileStream part = new FileStream (partPath, received > 0 ? FileMode.Append : FileMode.Create)) {
				part.Write (done.bytes, 0, done.bytes.Length);
			}
			if (File.Exists (filePath)) {
				File.Delete (filePath);
			}
			File.Move (partPath, filePath);
			buffer = File.ReadAllBytes (filePath);
		} catch (IOException e) {
			if (cb != null) {
				cb (false, fileName, null, e.Message);
			}
			return;
		}
		if (cb != null) {
			cb (true, fileName, buffer, string.Empty);
		}
	}

	public void Destroy ()
	{
		if (www != null) {
			www.Dispose ();
			www = null;
		}
		callBack = null;
	}
}
