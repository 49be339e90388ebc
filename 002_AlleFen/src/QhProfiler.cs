using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

/// <summary>
/// Nested timing samples: Begin opens one, End closes the last open one, Print logs them as a
/// tree and Clear drops them.
/// </summary>
public static class QhProfiler
{
	private class Sample
	{
		public string name;
		public int depth;
		public Stopwatch watch;
	}

	private static readonly List<Sample> samples = new List<Sample> ();
	private static readonly List<Sample> open = new List<Sample> ();

	private const int MaxSamples = 4096;

	public static object Begin (string name)
	{
		if (open.Count == 0 && samples.Count >= MaxSamples) {
			samples.Clear ();
		}
		Sample s = new Sample ();
		s.name = name;
		s.depth = open.Count;
		s.watch = Stopwatch.StartNew ();
		samples.Add (s);
		open.Add (s);
		return s;
	}

	public static void End ()
	{
		if (open.Count == 0) {
			return;
		}
		Sample s = open [open.Count - 1];
		open.RemoveAt (open.Count - 1);
		s.watch.Stop ();
	}

	/// <summary>
	/// Closes the sample Begin returned as id and every sample opened after it; a null or unknown
	/// id closes the last open one.
	/// </summary>
	public static void EndById (object id)
	{
		int index = open.IndexOf (id as Sample);
		if (index < 0) {
			End ();
			return;
		}
		while (open.Count > index) {
			End ();
		}
	}

	public static void Print ()
	{
		StringBuilder sb = new StringBuilder ("QhProfiler\n");
		for (int i = 0; i < samples.Count; i++) {
			Sample s = samples [i];
			sb.Append (' ', s.depth * 2).AppendFormat ("{0}: {1:0.00} ms\n", s.name, s.watch.Elapsed.TotalMilliseconds);
		}
		UnityEngine.Debug.Log (sb.ToString ());
	}

	public static void Clear ()
	{
		samples.Clear ();
		open.Clear ();
	}
}
