/*
 * Runs a character's normal attack. Initialize casts the character's current attack as a skill
 * through the skill manager, moves the character on to its next attack and records the cast as a
 * normal-skill action on the battle maker. After that, each OnUpdate counts timeLeft down. Once
 * timeLeft is below the maker's timeScale and the character's skillAction is null or finished, it
 * clears skillAction and asks the character for its next command.
 */
using UnityEngine;
using AlleFen.Algorithm;
using AlleFen.BattleAutoClient;

namespace AlleFen.BattleScriptMaker
{
        /// <summary>
        /// 普通攻击行动
        /// </summary>
		public class BEXScript_CharacterActionAttack : BEXScript_CharacterActionBase 					
		{

            public int targetId		= -1;                 //目标角色ID
       /// <summary>
		/// 构造方法
        /// </summary>
			public BEXScript_CharacterActionAttack(BEXScript_Character	data) : base (data)
            {
				mType	= CHARACTER_ACTION.ATTACK;
			}
        /// <summary>
        /// 每一帧的攻击方法
        /// </summary>
			public override void	OnUpdate(float	deltaTime)
            {
				base.OnUpdate(deltaTime);
				// Nothing counts down until Initialize has run, because Initialize sets
				// isInitialized only at its very end.
				if (isInitialized == false) return;

				if (timeLeft > 0.0f)
                {
					timeLeft	-= deltaTime;
				}

				// The test is against mMaker.timeScale rather than 0, so the action can end while
				// a small remainder is left. With a timeScale of 0.05, a timeLeft of 0.03 already
				// passes.
				if (timeLeft < mMaker.timeScale) {
					if (mChar.skillAction == null || mChar.skillAction.IsFinish()) {
                        mChar.skillAction 	= null;
                        mChar.Command();
						}

				}
			}
        /// <summary>
        /// 普通攻击初始化
        /// </summary>
			public override void	Initialize (params object [] objs)
                {
				base.Initialize (objs);

				if (mChar.mData.currentAttack.mType == SKILL_TYPE.DAMAGE_ATTACK)
                    {
					ActSkill (mChar.mData.currentAttack);
				} 
				else
                {
					ActSkill (mChar.mData.currentAttack);
				}
				
				// This runs after ActSkill, so the cast uses the attack that was current when
				// Initialize was entered.
				mChar.mData.NextAttack();

				isInitialized	= true;
			}
        /// <summary>
		/// 记录普通攻击行动
        /// </summary>
			public void		Record(BEXScript_SkillData skilldata, float timeCost, float spd)
			{
				base.Record();
				BEXScript_ActionNormalSkill	actSkill	= new BEXScript_ActionNormalSkill ();
				actSkill.Initialize(mChar.mCharId, skilldata.tableID, skilldata.skillLevel, timeCost, spd);
				mChar.mMaker.AddAction(actSkill);
			}
        /// <summary>
        /// 释放普通攻击技能
        /// </summary>
            protected void		ActSkill(BEXScript_SkillData skilldata)
            {
                if (skilldata.isInitialized == false || skilldata.mType == SKILL_TYPE.NONE) 
			    {
					// When the skill data is missing or NONE, no skill is made and timeLeft grows
					// by ten timeScale steps. With a timeScale of 0.05 that is 0.5 more seconds
					// before OnUpdate may command again.
					timeLeft	+= mMaker.timeScale * 10.0f;
					return;
				}
				
				mChar.skillAction	= BEXScript_SkillManager.MakeSkill(mMaker, skilldata.tableID, skilldata.skillLevel, skilldata.mType,
																				 mChar, null, false);

                if (mChar.skillAction != null)
				{
					timeLeft	= mChar.skillAction.GetLength();
					mChar.skillAction.OnStart();
					// The recorded speed is the inverse of speedRate, so a speedRate of 2 records
					// 0.5.
					Record(skilldata, timeLeft, 1.0f / mChar.skillAction.timeAndMask.speedRate);
				}		
			}
       }
}
