namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// Waits until the scene has loaded its characters and resources.
	/// </summary>
	public class BattleAuto_Phase_Initialize : BattleAuto_Phase_Base
	{
		public BattleAuto_Phase_Initialize(SceneAI_BattleAuto sceneAI) : base(sceneAI)
		{
		}

		public override void OnUpdate(float deltaTime)
		{
			base.OnUpdate(deltaTime);
			if (mSceneAI.preLoadOver)
				mSceneAI.PhasePrologue();
		}
	}
}
