/*
 * Subclasses of protobuf battle messages whose `new` properties forward both get and set to the
 * inherited members, so code holding the `Ex` type reads and writes the same underlying values.
 * `HeroAttrList` is a plain holder for a hero's ids, soldier level and count, attributes and skill
 * levels.
 */
using UnityEngine;
using AlleFen;
using AlleFen.BattleScriptMaker;
using soldaNia.mProject.gameServer.protos;
namespace  AlleFen.BattleScriptMaker
{
	public class Sm_Common_Battle_SkillEx : Sm_Common_Battle_Skill
	{
		public new int level{ get { return base.level; } set { base.level = value; } }
	}
	public class Sm_Common_Battle_AttrEx : Sm_Common_Battle_Attr
	{
		public new int value { get { return base.value; } set { base.value = value; } }
	}
	public class Sm_Common_Battle_NewSoliderEx : Sm_Common_Battle_NewSolider
	{
		public new int soliderLevel { get { return base.soliderLevel; } set { base.soliderLevel = value; } }
		public new int soliderNum { get { return base.soliderNum; } set { base.soliderNum = value; } }
		public new int addSoliderCount { get { return base.addSoliderCount; } set { base.addSoliderCount = value; } }
	}
}
public class HeroAttrList
{
	public int heroId;
	public int heroTableId;
	public int soldierLevel;
	public int soldierNum;
	public AlleFen.QHDictionaryEx<HERO_ATTR, float> attrList = new AlleFen.QHDictionaryEx<HERO_ATTR, float>();
	public AlleFen.QHDictionaryEx<int, int> skillLevelList = new AlleFen.QHDictionaryEx<int, int>();
}
