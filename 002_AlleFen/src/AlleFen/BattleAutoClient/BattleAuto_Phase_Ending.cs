namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// The curtain after the battle, before its result.
	/// </summary>
	public class BattleAuto_Phase_Ending : BattleAuto_Phase_Base
	{
		public BattleAuto_Phase_Ending(SceneAI_BattleAuto sceneAI) : base(sceneAI)
		{
		}

		public override void OnUpdate(float deltaTime)
		{
			base.OnUpdate(deltaTime);
			mSceneAI.PhaseResult();
		}
	}
}
