/// <summary>
/// Ties the effects of one cast together: markId names the cast, timeScaleId (and timeScaleId2)
/// the time scale entries its effects run on, speedRate the attack speed it was cast with.
/// </summary>
public class SkillTimeAndMark
{
	public int markId = -1;
	public int timeScaleId = -1;
	public int timeScaleId2 = -1;
	public float speedRate = 1.0f;
}
