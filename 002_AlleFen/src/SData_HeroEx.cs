/*
 * Copies another `SData_Hero`'s fields into a new instance, taking its attributes from
 * `source.AttrList`. `oldAttrList` is set to the same attribute object. `SetAttrList` later
 * replaces only `attrList`, so `oldAttrList` keeps the object the hero was constructed with.
 */
using AlleFen;

public class SData_HeroEx : SData_Hero
{
    public SData_HeroEx(SData_Hero source):base()
    {
        level 				= source.level;
		tableID 			= source.tableID;
		tableData 			= source.tableData;
		isStoryHero 		= source.isStoryHero;
		exp 				= source.exp;
		equipList 			= source.equipList;
		lieutenantList 		= source.lieutenantList;
		skillList 			= source.skillList;
		yokeList 			= source.yokeList;
		specialItemList 	= source.specialItemList;
		yokeActivatedCount 	= source.yokeActivatedCount;
		heroId 				= source.heroId;
		fightPower 			= source.fightPower;
		classLevel 			= source.classLevel;
		soldierLevel 		= source.soldierLevel;
		soldierId 			= source.soldierId;
		increaseSoldierTime = source.increaseSoldierTime;
		soldierNum 			= source.soldierNum;
		attrList			= source.AttrList;
		// This runs after `attrList` is assigned, so `oldAttrList` holds the source's attributes.
		oldAttrList			= attrList;
    }
	public void SetAttrList(QHDictionaryEx<HERO_ATTR, float> attrList)
	{
		this.attrList = attrList;
	}
	
	public void SetSkillLevelList(QHDictionaryEx<int, int> skillLevelList)
	{
	}
}
