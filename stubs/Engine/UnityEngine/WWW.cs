// Stands in for Unity's WWW: file:// reads the file at once; http(s):// runs HttpClient on a background task (isDone when finished).
// A coroutine that yields a WWW resumes when isDone. error is null on success.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		readonly object sync = new object();
		byte[] data;
		string err;
		bool finished;
		Dictionary<string, string> headers = new Dictionary<string, string>();

		public string url { get; private set; }
		/// <summary>
		/// Progress is only ever 0 or 1 in this stub, whereas Unity reports fractional progress
		/// during a download.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		public float uploadProgress { get { return isDone ? 1f : 0f; } }
		public int size { get { return bytes.Length; } }
		public bool isDone { get { lock (sync) return finished; } }
		public string error { get { lock (sync) return err; } }
		public byte[] bytes { get { lock (sync) return data ?? new byte[0]; } }
		public string text { get { byte[] b = bytes; return Encoding.UTF8.GetString(b); } }
		public Dictionary<string, string> responseHeaders { get { lock (sync) return headers; } }
		/// <summary>
		/// A new blank 2x2 texture is built on each read rather than decoded from the downloaded
		/// bytes as in Unity, and audioClip and assetBundle are likewise empty objects named after
		/// the url.
		/// </summary>
		public Texture2D texture { get { return new Texture2D(2, 2) { name = url }; } }
		public AudioClip audioClip { get { return new AudioClip { name = url }; } }
		public AssetBundle assetBundle { get { return new AssetBundle { name = url }; } }

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, WWWForm form) : this(url, form?.data, form?.headers) { }
		public WWW(string url, byte[] postData) : this(url, postData, null) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				string path = url.Substring(7);
				try { data = File.ReadAllBytes(path); }
				catch (Exception e) { err = "Couldn't open file " + path + ": " + e.Message; }
				finished = true;
				return;
			}
			Task.Run(() => Fetch(url, postData, headers));
		}

		async Task Fetch(string address, byte[] postData, Dictionary<string, string> requestHeaders)
		{
			byte[] result = null;
			string failure = null;
			Dictionary<string, string> got = new Dictionary<string, string>();
			try
			{
				using (HttpRequestMessage req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, address))
				{
					if (postData != null) req.Content = new ByteArrayContent(postData);
					if (requestHeaders != null)
						foreach (KeyValuePair<string, string> h in requestHeaders)
							if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null) req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
					using (HttpResponseMessage resp = await client.SendAsync(req).ConfigureAwait(false))
					{
						foreach (KeyValuePair<string, IEnumerable<string>> h in resp.Headers) got[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
						result = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
						if (!resp.IsSuccessStatusCode) failure = (int)resp.StatusCode + " " + resp.ReasonPhrase;
					}
				}
			}
			catch (Exception e) { failure = e.Message; }
			lock (sync) { data = result; err = failure; headers = got; finished = true; }
		}

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }
		public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s ?? ""); }
		/// <summary>
		/// The version is ignored and nothing is cached, so this is a plain new download each time.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
		public void Dispose() { }
	}

	public sealed class WWWForm
	{
		readonly List<string> fields = new List<string>();
		internal Dictionary<string, string> headers { get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; } }
		public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", fields)); } }
		public void AddField(string name, string value) { fields.Add(WWW.EscapeURL(name) + "=" + WWW.EscapeURL(value)); }
		public void AddField(string name, int value) { AddField(name, value.ToString()); }
	}
}
