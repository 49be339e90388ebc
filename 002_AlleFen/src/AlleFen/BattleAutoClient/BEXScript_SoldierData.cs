/*
 * Builds the battle-side record for one soldier type from the server's soldier message and the
 * barracks table. Unlike the hero constructor, this one throws when the message or the table row
 * is missing. It loads every attack-order skill at level 1 and then computes the attributes in
 * `CreateAttrList`. `Initialize` sets `hp` to the computed MAXHP, so it must run after the
 * constructor.
 */
using UnityEngine;
using System.Collections.Generic;
using AlleFen;
using AlleFen.Formula;
using AlleFen.BattleAutoClient;
using AlleFen.BattleScriptMaker;
using soldaNia.mProject.gameServer.protos;

namespace AlleFen.BattleAutoClient
{
	[System.Serializable]
	public class BEXScript_SoldierData : BEXScript_CharacterData
	{
		public Sm_Common_Battle_NewSolider			mData;
        public QH_Data_NewBarrracks					mTableDataNewBarrracks;

		public BEXScript_SoldierData (Sm_Common_Battle_NewSolider soldierData,BATTLE_SIDE side) : this(null, soldierData, side)
		{
		}

		public BEXScript_SoldierData (BEX_ScriptMaker maker, Sm_Common_Battle_NewSolider soldierData, BATTLE_SIDE side)
		{
			mMaker = maker;
			Clear ();
			if(soldierData == null) {
				throw new System.Exception ("Initialize Error Sm_Common_Battle_Soldier is null!!");
			}
			_originSide = side;
			mData 		= soldierData;
			level 		= soldierData.soliderLevel;
			tableID		= soldierData.soliderId;
			
			mTableDataNewBarrracks = tables.TableNewBarrracks.GetElement(soldierData.soliderId);
			if(mTableDataNewBarrracks == null) {
				throw new System.Exception ("Initialize Error SoldierBase is null!!");
			}
			// 加入攻擊順序
			var attackorder = mTableDataNewBarrracks.AttackOrder;
			if(attackorder != null) {
				for(int i = 0;i < attackorder.Count;i ++) {
					// Soldiers have no skill levels, so every order entry is created at level 1
					// and kept whatever its type.
					BEXScript_SkillData skilldata = new BEXScript_SkillData(tables, attackorder[i],1);
					mAttackOrderList.Add(skilldata);
				}
			}
			
			CreateAttrList ();
		}

		/// <summary>
		/// The script maker's start: full HP.
		/// </summary>
		public void Initialize()
		{
			hp = GetAttr(HERO_ATTR.MAXHP);
		}

		public override CHARACTER_CLASS mClass {
			get {
				if(mTableDataNewBarrracks != null) {
					return (CHARACTER_CLASS)mTableDataNewBarrracks.Type;
				}
				return base.mClass;
			}
		}
		public override string modelRes 
		{
			get { 
				if(mTableDataNewBarrracks != null) {
					return mTableDataNewBarrracks.Model;
				}
				return base.modelRes;
			}
		}
		public override Float3 modelScale 
		{
			get { 
				if(mTableDataNewBarrracks != null) {
					return mTableDataNewBarrracks.ModelScale;
				}
				return base.modelScale;
			}
		}

		/// <summary>
		/// Computes attributes in two passes that must stay in this order. The first pass adds the
		/// soldier's base stats, each keyed by level. The second pass derives HP, MP and the attack
		/// and defence stats from the might, leadership and wisdom values that the first pass
		/// produced.
		/// </summary>
		public void CreateAttrList ()
		{
			attrList.Clear ();
			Dictionary<string,float> table = new Dictionary<string, float>();
			table.Add("hero_lv",(int)level);
			QHDictionary<int,QH_Data_HeroAttrType> tableData = tables.TableHeroAttrType.Datas();

			// 算出基本屬性
			System.Type tableType = typeof(QH_Data_NewBarrracks);
        	System.Reflection.PropertyInfo property;
			// Every attribute type in the table gets an entry, at 0, even when the barracks row
			// has no matching column.
			for(int i = 0;i < tableData.Count;i ++) {
				int id = tableData.keyList[i];
				QH_Data_HeroAttrType attrData = tableData[id];
				if(!attrList.ContainsKey((HERO_ATTR)attrData.ID)) {
					attrList.Add((HERO_ATTR)attrData.ID,0);
				}

				// Reflection looks for a barracks-row property named by the attribute's
				// `AttrName`; the value's text is evaluated as a formula with `hero_lv`.
				property = tableType.GetProperty(attrData.AttrName);
				if(property != null) {
					object valueObj = property.GetValue(mTableDataNewBarrracks,null);
					if(valueObj != null) {
						string valueStr = (string)valueObj;
						if(!string.IsNullOrEmpty(valueStr)) {
							FormulaStringFx formula = new FormulaStringFx(valueStr);
							// The result is floored before it is added, e.g. a formula yielding
							// 12.7 adds 12.
							float v = (int)(Mathf.FloorToInt(formula.GetData(table)));
						
							attrList[(HERO_ATTR)attrData.ID] += v;
						}
					}
				}
			}

			// 計算初始 HP/MP/攻防
			table.Clear();
			// These indexers read entries created in the first pass, so MIGHT, LEADERSHIP and
			// WISDOM must exist as ids in the attribute-type table.
			table.Add("Might",attrList[HERO_ATTR.MIGHT]);
			table.Add("Leadership",attrList[HERO_ATTR.LEADERSHIP]);
			table.Add("Wisdom",attrList[HERO_ATTR.WISDOM]);
			HERO_ATTR[] initializeList = {HERO_ATTR.MAXHP,HERO_ATTR.HPREC,HERO_ATTR.MPINI,
				HERO_ATTR.PHYATK,HERO_ATTR.PHYDEF,HERO_ATTR.MAGATK,HERO_ATTR.MAGDEF};
			for(int i = 0; i < initializeList.Length; i ++) {
				QH_Data_HeroAttrType attrData = tables.TableHeroAttrType.GetElement((int)initializeList[i]);
				string valueStr = attrData.AttrConversion;
				AlleFen.Formula.FormulaStringFx formula = new AlleFen.Formula.FormulaStringFx(valueStr);
				// Derived values are added on top of any base value from the first pass rather
				// than replacing it.
				attrList[initializeList[i]] += formula.GetData(table);
			}
		}
	}
}
