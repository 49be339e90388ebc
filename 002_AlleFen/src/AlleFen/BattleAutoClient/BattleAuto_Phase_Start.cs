/*
 * Sorts the scene's hero characters into side A and the other side, hands both lists to the main
 * battle window, and moves to the battle phase on the first update.
 */
namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// Opens the battle's main window with both sides' characters, then the battle runs.
	/// </summary>
	public class BattleAuto_Phase_Start : BattleAuto_Phase_Base
	{
		public BattleAuto_Phase_Start(SceneAI_BattleAuto sceneAI) : base(sceneAI)
		{
		}

		public override void Initialize()
		{
			base.Initialize();
			QHList<BattleExCharacter> heroes = new QHList<BattleExCharacter>();
			QHList<BattleExCharacter> enemys = new QHList<BattleExCharacter>();
			for (int i = 0; i < mSceneAI.mCharacterList.keyList.Count; i++)
			{
				BattleExCharacter character = mSceneAI.mCharacterList[mSceneAI.mCharacterList.keyList[i]];
				// Non-hero characters are left out of both lists.
				if (character == null || !character.IsHero())
					continue;
				// Any side other than A counts as the enemy side.
				if (character.mCharData.originSide == BATTLE_SIDE.A)
					heroes.Add(character);
				else
					enemys.Add(character);
			}
			if (mSceneAI.battleMianUI != null)
				mSceneAI.battleMianUI.Initialize(mSceneAI, heroes, enemys);
		}

		public override void OnUpdate(float deltaTime)
		{
			base.OnUpdate(deltaTime);
			// There is no wait here: the next phase starts as soon as this phase is first updated.
			mSceneAI.PhaseBattle();
		}
	}
}
