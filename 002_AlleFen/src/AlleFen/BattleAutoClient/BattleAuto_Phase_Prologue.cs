namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// The opening: every character stands at its place, then the battle starts.
	/// </summary>
	public class BattleAuto_Phase_Prologue : BattleAuto_Phase_Base
	{
		public BattleAuto_Phase_Prologue(SceneAI_BattleAuto sceneAI) : base(sceneAI)
		{
		}

		public const float TIME = 0.5f;

		public override void OnUpdate(float deltaTime)
		{
			base.OnUpdate(deltaTime);
			if (timeCount >= TIME)
				mSceneAI.PhaseStart();
		}
	}
}
