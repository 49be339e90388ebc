namespace AlleFen.BattleScriptMaker
{
	/// <summary>
	/// Runs every skill effect of the battle; an effect is dropped once it is destroyed.
	/// </summary>
	public class BEXScript_EffectManager
	{
		public BEX_ScriptMaker mMaker;
		public QHList<BEXScript_EffectBase> mEffectList = new QHList<BEXScript_EffectBase>();

		public BEXScript_EffectManager(BEX_ScriptMaker maker)
		{
			mMaker = maker;
		}

		public void Add(BEXScript_EffectBase effect)
		{
			if (effect != null && effect.mState != BEXScript_EffectBase.STATE.DESTROYED && !mEffectList.Contains(effect))
				mEffectList.Add(effect);
		}

		public void OnUpdate(float deltaTime)
		{
			// Effects added while updating (e.g. by a kill) run from the next frame.
			int count = mEffectList.Count;
			for (int i = 0; i < count; i++)
				mEffectList[i].OnUpdate(deltaTime);
			for (int i = mEffectList.Count - 1; i >= 0; i--)
			{
				if (mEffectList[i].mState == BEXScript_EffectBase.STATE.DESTROYED)
				{
					mEffectList[i].OnDestroy();
					mEffectList.RemoveAt(i);
				}
			}
		}

		public void Clear()
		{
			mEffectList.Clear();
		}
	}
}
