/// <summary>
/// Build switches. isDynamicDLL: the game code may be replaced by a downloaded Game.dll; off, the
/// code that ships is used.
/// </summary>
public static class DebugConfig
{
	public static bool isDynamicDLL = false;
}
