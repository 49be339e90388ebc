namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// The battle is over; its result stays until the scene is left.
	/// </summary>
	public class BattleAuto_Phase_Result : BattleAuto_Phase_Base
	{
		public BattleAuto_Phase_Result(SceneAI_BattleAuto sceneAI) : base(sceneAI)
		{
		}
	}
}
