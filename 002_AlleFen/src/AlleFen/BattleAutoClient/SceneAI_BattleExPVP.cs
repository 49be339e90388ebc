/*
 * Plays an arena battle from the server's script and, once it ends, shows either a report or the
 * normal arena result, chosen by the fight type given to PreInitialize.
 */
using AlleFen.BattleScriptMaker;

namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// An arena battle played from the server's script: (Cm_BEX_Data, PvpAutoFightType). Its
	/// extendField holds the two sides' names, A then B, separated by ','.
	/// </summary>
	public class SceneAI_BattleExPVP : SceneAI_BattleAuto
	{
		public PvpAutoFightType pvpType = PvpAutoFightType.Normal;

		public override bool PreInitialize(params object[] objs)
		{
			// The type is read only from a second argument of that type; otherwise Normal stays,
			// and the base still gets every argument.
			if (objs.Length >= 2 && objs[1] is PvpAutoFightType)
				pvpType = (PvpAutoFightType)objs[1];
			return base.PreInitialize(objs);
		}

		public static string[] GetSideNames(Cm_BEX_Data data)
		{
			// Always two entries: "a,b,c" yields {"a","b"}, and "a" yields {"a",""}.
			string[] names = new string[2] { string.Empty, string.Empty };
			if (data == null || string.IsNullOrEmpty(data.extendField))
				return names;
			string[] parts = data.extendField.Split(',');
			for (int i = 0; i < parts.Length && i < 2; i++)
				names[i] = parts[i];
			return names;
		}

		public override void PhaseResult()
		{
			if (phase == BATTLE_PHASE.RESULT) return;
			base.PhaseResult();
			if (battleMianUI == null) return;
			bool winA = bexData.winSide == BATTLE_SIDE.A;
			string[] names = GetSideNames(bexData);
			// A report gets both names; a normal result gets the dead-hero count and only side B's
			// name.
			if (pvpType == PvpAutoFightType.Report)
				battleMianUI.BattleEndPVP_Report(winA, names);
			else
				battleMianUI.BattleEndPVP(winA, GetDeadHeroCount(), names[1]);
		}
	}
}
