namespace AlleFen.BattleScriptMaker
{
	/// <summary>
	/// The time scales of one script maker's skills, kept apart from the playback's
	/// TimeScaleManager.instance.
	/// </summary>
	public class BEXScript_TimeScaleManager : TimeScaleManager
	{
		public BEX_ScriptMaker mMaker;

		public BEXScript_TimeScaleManager(BEX_ScriptMaker maker)
		{
			mMaker = maker;
		}
	}
}
