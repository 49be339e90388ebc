namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// A country-war battle report played from the server's script; its extendField holds the two
	/// sides' member ids, A then B, separated by ','.
	/// </summary>
	public class SceneAI_BattleExWar : SceneAI_BattleAuto
	{
		public override void PhaseResult()
		{
			if (phase == BATTLE_PHASE.RESULT) return;
			base.PhaseResult();
			if (battleMianUI != null)
				battleMianUI.BattleEndCountryWar(bexData.winSide == BATTLE_SIDE.A, SceneAI_BattleExPVP.GetSideNames(bexData));
		}
	}
}
