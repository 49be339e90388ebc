/*
 * Updates every registered skill effect each frame and drops effects that have reached the
 * DESTROYED state. Clear destroys the effects that are still alive and empties the list.
 */
namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// Runs the visual skill effects of the playback; an effect is dropped once destroyed.
	/// </summary>
	public class BattleExSkillEffectManager
	{
		public SceneAI_BattleAuto mSceneAI;
		public QHList<BattleSkillEffectEx_Base> mEffectList = new QHList<BattleSkillEffectEx_Base>();

		public BattleExSkillEffectManager(SceneAI_BattleAuto sceneAI)
		{
			mSceneAI = sceneAI;
		}

		public void Add(BattleSkillEffectEx_Base effect)
		{
			// Null effects and effects already in the list are ignored, so an effect is updated
			// only once per frame.
			if (effect != null && !mEffectList.Contains(effect))
				mEffectList.Add(effect);
		}

		public void Update(float deltaTime)
		{
			// The count is read before the loop, so effects added during these updates first run
			// next frame.
			int count = mEffectList.Count;
			for (int i = 0; i < count; i++)
				mEffectList[i].OnUpdate(deltaTime);
			// The list is walked backwards so that RemoveAt does not skip the entry after the one
			// removed.
			for (int i = mEffectList.Count - 1; i >= 0; i--)
			{
				if (mEffectList[i].mState == BattleSkillEffectEx_Base.STATE.DESTROYED)
					mEffectList.RemoveAt(i);
			}
		}

		public void Clear()
		{
			for (int i = 0; i < mEffectList.Count; i++)
			{
				if (mEffectList[i].mState != BattleSkillEffectEx_Base.STATE.DESTROYED)
					mEffectList[i].OnDestroy();
			}
			mEffectList.Clear();
		}
	}
}
