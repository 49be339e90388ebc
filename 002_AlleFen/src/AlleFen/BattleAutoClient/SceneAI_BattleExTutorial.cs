namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// The first battle: the tutorial's stage (config TutorialStageId), played as a stage battle.
	/// </summary>
	public class SceneAI_BattleExTutorial : SceneAI_BattleExPVE
	{
	}
}
