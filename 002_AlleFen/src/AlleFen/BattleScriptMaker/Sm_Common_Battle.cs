using UnityEngine;
using AlleFen;
using AlleFen.BattleScriptMaker;
namespace  AlleFen.BattleScriptMaker
{
	/// <summary>
	/// These subclasses add setters to the level, value and soldier counts, so battle records can
	/// be built or changed locally.
	/// </summary>
	public class Sm_Common_Battle_SkillEx : Sm_Common_Battle_Skill
	{
		public override int level{ get; set;}
	}
	public class Sm_Common_Battle_AttrEx : Sm_Common_Battle_Attr
	{
		public override int value { get; set;}
	}
	public class Sm_Common_Battle_NewSoliderEx : Sm_Common_Battle_NewSolider
	{
		public override int soliderLevel { get; set;}
		public override int soliderNum{ get; set;}
		public override int addSoliderCount{ get; set;}
	}
}
/// <summary>
/// Per-hero attribute and skill-level snapshot, keyed by HERO_ATTR and skill id.
/// </summary>
public class HeroAttrList
{
	public int heroId;
	public int heroTableId;
	public int soldierLevel;
	public int soldierNum;
	public AlleFen.QHDictionaryEx<HERO_ATTR, float> attrList = new AlleFen.QHDictionaryEx<HERO_ATTR, float>();
	public AlleFen.QHDictionaryEx<int, int> skillLevelList = new AlleFen.QHDictionaryEx<int, int>();
}
