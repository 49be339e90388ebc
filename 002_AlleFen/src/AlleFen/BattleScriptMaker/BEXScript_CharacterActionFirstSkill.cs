/*
 * Casts a character's first skill. Initialize takes the skill data from objs[0], marks the action
 * ready and casts at once through the skill manager. The cast sets timeLeft to the skill's length
 * and records a normal-skill action with the maker. OnUpdate then counts timeLeft down. Once
 * timeLeft is below the maker's timeScale and the skill is null or finished, it clears skillAction
 * and asks the character for its next command.
 */
using UnityEngine;
using AlleFen.BattleAutoClient;
namespace AlleFen.BattleScriptMaker
{
        public class BEXScript_CharacterActionFirstSkill : BEXScript_CharacterActionBase
        {
                public BEXScript_SkillData mSkillData;
                #region 方法
                /// <summary>
                /// 首个技能构造函数
                /// </summary>
                /// <param name="data">对应的怪物数据</param>
                public BEXScript_CharacterActionFirstSkill(BEXScript_Character data) : base(data)
                {
                        mType = CHARACTER_ACTION.FIRST_SKILL;
                }
                /// <summary>
                /// 首个技能初始化
                /// </summary>
                /// <param name="objs">传入的参数</param>
                public override void Initialize(params object [] objs)
                {
                        // This is read before base.Initialize. objs[0] must be a
                        // BEXScript_SkillData or the cast throws. A null entry fails later in
                        // ActSkill, when tableID is read from it.
                        mSkillData = (BEXScript_SkillData)objs[0];
                        base.Initialize(objs);
                        // Set before Act, so the action already counts as initialized while the
                        // skill starts.
                        isInitialized = true;

                        Act();

                }
                /// <summary>
                /// 每一帧的角色首技能方法
                /// </summary>
                /// <param name="deltaTime"></param>
                public override void	OnUpdate(float	deltaTime)
                { 
                        base.OnUpdate(deltaTime);
                        // timeLeft is only reduced while it is positive, so it ends at most one
                        // frame's deltaTime below zero.
                        if (timeLeft > 0.0f)
                        {
                                timeLeft	-= deltaTime;
                        }

                        if (timeLeft < mMaker.timeScale) {
                                if (mChar.skillAction == null || mChar.skillAction.IsFinish()) {
                                        mChar.skillAction 	= null;
                                        mChar.Command();
                                }
                        }

                }


                #endregion
                /// <summary>
                /// 行动方法
                /// </summary>
                protected void Act()
                {
                        ActSkill(mSkillData);
                }
                /// <summary>
                /// 释放技能
                /// </summary>
                /// <param name="skilldata">技能数据</param>
                protected void ActSkill(BEXScript_SkillData skilldata)
                {
                        // If MakeSkill returns null, timeLeft keeps its value and nothing is
                        // recorded. On a fresh action that value is 0, which is below a positive
                        // timeScale, so the next OnUpdate finds skillAction null and commands
                        // again.
                        mChar.skillAction = BEXScript_SkillManager.MakeSkill(mMaker, skilldata.tableID, skilldata .skillLevel,skilldata .mType, 
                                                                                                                mChar, null, false);
                        if (mChar.skillAction != null)
                        {
                                timeLeft = mChar.skillAction.GetLength();			//行动剩余时间
                                mChar.skillAction.OnStart();						//开启技能
                                // Speed is recorded as the inverse of speedRate, so a speedRate of
                                // 1.25 records 0.8.
                                Record(skilldata, timeLeft, 1.0f / mChar.skillAction.timeAndMask.speedRate);//记录技能行动
                        }
                }
                /// <summary>
                ///  记录首个技能行动
                /// </summary>
                /// <param name="skilldata">技能数据</param>
                /// <param name="timeCost">释放技能所需时间</param>
                /// <param name="spd">攻击速度</param>
                public void		Record(BEXScript_SkillData 	skilldata, 
                     float 				timeCost, 
                     float				spd)
                {
                        // base.Record does nothing. The recorded entry is a single
                        // BEXScript_ActionNormalSkill holding the character id, the skill table
                        // id, the skill level, the cast duration and the speed.
                        base.Record();
                        BEXScript_ActionNormalSkill	actSkill = new BEXScript_ActionNormalSkill ();
                        actSkill.Initialize(mChar.mCharId, 
                                skilldata.tableID , 
                                skilldata.skillLevel, 
                                timeCost, spd );

                        mChar.mMaker.AddAction(actSkill);
                }
        }
}
