using AlleFen.BattleScriptMaker;

namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// A battle computed while it plays: the script maker runs one step per frame
	/// (NextActions) and the steps it makes are played at once, so the player's skills
	/// (ActSkill) take part.
	/// </summary>
	public class SceneAI_BattleManual : SceneAI_BattleAuto
	{
		public BEX_ScriptMaker mMaker;
		public bool isAllFinish = false;
		protected bool manualInitFinished = false;

		/// <summary>
		/// objs[0] is the battle's Sm_BEX_Data.
		/// </summary>
		public override bool PreInitialize(params object[] objs)
		{
			if (objs.Length < 1 || !(objs[0] is Sm_BEX_Data))
				return false;
			return StartManualInit((Sm_BEX_Data)objs[0]);
		}

		protected bool StartManualInit(Sm_BEX_Data data)
		{
			isAllFinish = false;
			mMaker = new BEX_ScriptMaker();
			Cm_BEX_Data initData = mMaker.StartManualInit(data, TableManager.Instance);
			bool result = base.PreInitialize(initData);
			manualInitFinished = true;
			return result;
		}

		public bool isStartManualInitFinished()
		{
			return manualInitFinished;
		}

		public override void PhaseBattle()
		{
			if (phase == BATTLE_PHASE.RESULT) return;
			phase = BATTLE_PHASE.BATTLE;
			currentPhase = new BattleManual_Phase_Battle(this);
			currentPhase.OnStart();
		}

		public bool ActSkill(int charId)
		{
			if (mMaker == null || isAllFinish)
				return false;
			return mMaker.ActSkill(charId);
		}

		public void NextActions(float deltaTime)
		{
			if (mMaker == null || isAllFinish)
				return;
			float cpA;
			isAllFinish = mMaker.ManualDoNext(out cpA, deltaTime);
			mSuperSkillDataA.value = cpA;
			mSuperSkillDataB.value = mMaker.teamBcp.value;
			if (isAllFinish)
				bexData = mMaker.GetManualFinalData();
		}
	}
}
