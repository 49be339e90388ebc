namespace AlleFen.BattleScriptMaker
{
	public class BEXScript_SkillManager
	{
		/// <summary>
		/// A cast of skill id at level by caster, or null when the skill is not in SkillBase. A
		/// given target becomes the first target of each effect.
		/// </summary>
		public static BEXScript_Skill MakeSkill(BEX_ScriptMaker maker, int id, int level, SKILL_TYPE type, BEXScript_Character caster,
			BEXScript_Character target, bool isTrigger)
		{
			if (maker == null || caster == null)
				return null;
			QH_Data_SkillBase tableData = maker.mTableManager.TableSkillBase.GetElement(id);
			if (tableData == null)
				return null;
			return new BEXScript_Skill(maker, tableData, level, isTrigger ? SKILL_TYPE.TRIGGER : type, caster, target);
		}
	}
}
