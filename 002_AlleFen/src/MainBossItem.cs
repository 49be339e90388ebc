/// <summary>
/// The league's main boss entry; the league window keeps one but reads nothing from it.
/// </summary>
public class MainBossItem
{
}
