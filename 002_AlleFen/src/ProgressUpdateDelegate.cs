/// <summary>
/// Callback that reports a status message together with a progress value.
/// </summary>
public delegate void ProgressUpdateDelegate(string msg, float progress);
