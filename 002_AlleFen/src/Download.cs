using UnityEngine;

/// <summary>
/// One file fetched into memory. The owner calls update() each frame; when the transfer ends the
/// callback gets (succeed, bytes, error), error being string.Empty on success.
/// </summary>
public class Download
{
	public delegate void CallBack (bool succeed, byte[] buffer, string error);

	private WWW www;
	private CallBack callBack;

	public Download (string url, CallBack callBack)
	{
		this.callBack = callBack;
		www = new WWW (url);
	}

	public float Percent {
		get { return www == null ? 1f : www.progress; }
	}

	public void update ()
	{
		if (www == null || !www.isDone) {
			return;
		}
		WWW done = www;
		www = null;
		CallBack cb = callBack;
		callBack = null;
		if (cb == null) {
			return;
		}
		if (string.IsNullOrEmpty (done.error)) {
			cb (true, done.bytes, string.Empty);
		} else {
			cb (false, null, done.error);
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
