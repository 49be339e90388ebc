/// <summary>
/// Row ids of the TrialTowerConfig table.
/// </summary>
public static class TrialConfigConstants
{
    public const int TRIALTOWER_RULE_INSTRUCTION = 1;
}
