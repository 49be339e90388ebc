namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// A side's skill points (CP) during playback, as the script's CP steps set them.
	/// </summary>
	public class BattleData_SuperSkill
	{
		public float value = 0;
	}
}
