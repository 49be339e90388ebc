/*
 * Ends the battle scene: each living, initialized character plays a victory or a defeat. Then,
 * after TIME seconds, the scene moves to its ending phase.
 */
namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// The script has run out: the winners cheer, the losers withdraw.
	/// </summary>
	public class BattleAuto_Phase_Finish : BattleAuto_Phase_Base
	{
		public BattleAuto_Phase_Finish(SceneAI_BattleAuto sceneAI) : base(sceneAI)
		{
		}

		public const float TIME = 2.0f;

		public override void Initialize()
		{
			base.Initialize();
			// With no script data the winner is BATTLE_SIDE.NONE, so characters are judged against
			// NONE.
			BATTLE_SIDE winSide = mSceneAI.bexData != null ? mSceneAI.bexData.winSide : BATTLE_SIDE.NONE;
			for (int i = 0; i < mSceneAI.mCharacterList.keyList.Count; i++)
			{
				BattleExCharacter character = mSceneAI.mCharacterList[mSceneAI.mCharacterList.keyList[i]];
				if (character == null || character.IsDead() || !character.isInitialized)
					continue;
				// Characters are compared by originSide, meaning the side they started on.
				if (character.mCharData.originSide == winSide)
					character.Victory();
				else
					character.Fail();
			}
		}

		public override void OnUpdate(float deltaTime)
		{
			base.OnUpdate(deltaTime);
			if (timeCount >= TIME)
				mSceneAI.PhaseEnding();
		}
	}
}
