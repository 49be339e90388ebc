namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// An official-post challenge played from the server's script.
	/// </summary>
	public class SceneAI_BattleExPost : SceneAI_BattleAuto
	{
		public override void PhaseResult()
		{
			if (phase == BATTLE_PHASE.RESULT) return;
			base.PhaseResult();
			if (battleMianUI != null)
				battleMianUI.BattleEndPost(bexData.winSide == BATTLE_SIDE.A, GetDeadHeroCount());
		}
	}
}
