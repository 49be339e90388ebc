namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// One phase of a played-back battle. OnStart initializes it; OnUpdate runs each frame with
	/// the scene's scaled time.
	/// </summary>
	public class BattleAuto_Phase_Base
	{
		protected SceneAI_BattleAuto mSceneAI;
		public bool isInitialized = false;
		protected float timeCount = 0;

		public BattleAuto_Phase_Base(SceneAI_BattleAuto sceneAI)
		{
			mSceneAI = sceneAI;
		}

		public virtual void OnStart()
		{
			timeCount = 0;
			Initialize();
		}

		public virtual void Initialize()
		{
			isInitialized = true;
		}

		public virtual void OnUpdate(float deltaTime)
		{
			timeCount += deltaTime;
		}
	}
}
