/// <summary>
/// One line of the league's contribution log.
/// </summary>
public class ContributeLog
{
    public string logStr = string.Empty;
}
