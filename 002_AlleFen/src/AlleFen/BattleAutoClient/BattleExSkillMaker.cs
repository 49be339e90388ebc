namespace AlleFen.BattleAutoClient
{
	public class BattleExSkillMaker
	{
		/// <summary>
		/// The show of skill id cast by character, or null when SkillBase lacks it.
		/// </summary>
		public static BattleExSkillActionController MakeSkill(SceneAI_BattleAuto sceneAI, BattleExCharacter character, int skillId, int skillLevel, float skillTime, float animSpd)
		{
			if (character == null)
				return null;
			QH_Data_SkillBase tableData = TableManager.Instance.TableSkillBase.GetElement(skillId);
			if (tableData == null)
				return null;
			return new BattleExSkillActionController(sceneAI, character, tableData, skillLevel, skillTime, animSpd);
		}
	}
}
