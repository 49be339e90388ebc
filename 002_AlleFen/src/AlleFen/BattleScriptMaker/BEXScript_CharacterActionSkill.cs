/*
 * Casts a character's skill from the skill data in objs[0]. The cast goes through the skill
 * manager, sets timeLeft to the skill's length, calls ActSkill on the skill data and records a
 * super-skill action with the maker. OnUpdate counts timeLeft down. Once it is below the maker's
 * timeScale and the skill is null or finished, OnUpdate clears skillAction and asks the character
 * for its next command.
 */
using UnityEngine;
using AlleFen.BattleAutoClient;

namespace AlleFen.BattleScriptMaker
{
        public class BEXScript_CharacterActionSkill	: BEXScript_CharacterActionBase
        {
                public BEXScript_SkillData	mSkillData;
                public int skillId	= -1;
                /// <summary>
                /// 技能行动构造函数
                /// </summary>
                /// <param name="data">对应的怪物数据</param>
                public BEXScript_CharacterActionSkill (BEXScript_Character	data) : base (data)
                {
                        mType		= CHARACTER_ACTION.SKILL;
                }

                /// <summary>
                /// 技能行动初始化
                /// </summary>
                /// <param name="objs">传入的参数</param>
                public override void	Initialize (params object [] objs)
                {
                        mSkillData	= (BEXScript_SkillData)objs[0];
                        base.Initialize (objs);
                        float atkSpd	= mChar.mData.GetAttr(HERO_ATTR.ATKSPD);	//获取角色攻击速度

                        // Null skill data skips the cast and timeLeft keeps its value. On a fresh
                        // action that value is 0, so the first OnUpdate goes straight to Command
                        // when timeScale is positive.
                        if (mSkillData != null)
                        {
                                ActSkill(mSkillData);
                        }

                        // This is set even when nothing was cast, so OnUpdate still runs and hands
                        // control back to the character.
                        isInitialized	= true;											
                }
                /// <summary>
                /// 进行技能行动
                /// </summary>
                /// <param name="deltaTime"></param>
                public override void	OnUpdate(float	deltaTime)
                {
                        base.OnUpdate(deltaTime);
                        if (isInitialized == false) 
                    {
                    	return;
                    }
                        if (timeLeft > 0.0f)
                        {
                        	timeLeft	-= deltaTime;
                        }
                        if (timeLeft < mMaker.timeScale) 
                        {
                                if (mChar.skillAction == null || mChar.skillAction.IsFinish()){
                                        mChar.skillAction 	= null;
                                        mChar.Command();
                                }
                        }
                }
                /// <summary>
                /// 记录技能行动
                /// </summary>
                /// <param name="skilldata">技能数据</param>
                /// <param name="timeCost">技能释放时间消耗</param>
                /// <param name="spd">攻击速度</param>
                public void		Record(BEXScript_SkillData skilldata, float timeCost, float spd)
                {
                        base.Record();
                        // Recorded as a super-skill action, whereas the attack and first-skill
                        // actions record normal-skill actions.
                        BEXScript_ActionSuperSkill	actSkill	= new BEXScript_ActionSuperSkill ();
                        actSkill.Initialize(mChar.mCharId, skilldata.tableID, skilldata.skillLevel, timeCost, spd);
                        mChar.mMaker.AddAction(actSkill);
                }

                protected void		ActSkill(BEXScript_SkillData skilldata)
                {
                        mChar.skillAction	= BEXScript_SkillManager.MakeSkill(mMaker, skilldata.tableID, skilldata.skillLevel, skilldata.mType,
                                                                                                                 mChar, null, false);
                        if (mChar.skillAction != null)
                    {
                        timeLeft	= mChar.skillAction.GetLength();
                        mChar.skillAction.OnStart();
                        // skilldata.ActSkill is called only here, and only after the skill has
                        // been made and started.
                        skilldata.ActSkill ();
                        // Speed is recorded as the inverse of speedRate, so a speedRate of 2
                        // records 0.5.
                        Record(skilldata, timeLeft, 1.0f / mChar.skillAction.timeAndMask.speedRate);
                    }

                }
        }
}
