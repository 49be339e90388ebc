/*
 * Keeps a character idle for a given number of seconds. Initialize takes the duration from objs[0]
 * and records an idle action at the character's current grid. OnUpdate counts the duration down
 * and asks the character for a new command once the remainder falls below the maker's timeScale.
 */
using UnityEngine;

namespace AlleFen.BattleScriptMaker
{
        public class BEXScript_CharacterActionIdle: BEXScript_CharacterActionBase
        {											

                /// <summary>
                /// 构造函数
                /// </summary>
                /// <param name="data">对应的怪物数据</param>
                public BEXScript_CharacterActionIdle(BEXScript_Character	data): base(data)
                {
                        mType		= CHARACTER_ACTION.IDLE;
                }
                /// <summary>
                /// 初始化
                /// </summary>
                /// <param name="objs">传入的参数</param>
                public override void Initialize(params object [] objs)
                {
                        // objs[0] must box a float, because a boxed int or double throws
                        // InvalidCastException when unboxed. This is set before Record so the
                        // recorded idle carries this duration.
                        timeLeft		= (float)objs[0];					//多少秒后待机状态结束
                        base.Initialize (objs);
                        isInitialized		= true;
                        Record(mChar.mData.selfCenterGrid);
                }
                /// <summary>
                /// 每一帧闲置,倒数减其相关秒数
                /// </summary>
                /// <param name="deltaTime">经过的时间差</param>
                public override void OnUpdate(float deltaTime)
                {
                        base.OnUpdate(deltaTime);
                        if (isInitialized == false) return;					//是否初始化
                        if (timeLeft > 0.0f)
                        {
                                timeLeft	-= deltaTime;					//减少的时间为流逝的时间
                        }
                        if (timeLeft < mMaker.timeScale)					//时间低于战斗时间后
                        {
                                // There is no skill check here. Command is called on every frame
                                // that passes the test, for as long as this action keeps being
                                // updated.
                                mChar.Command();							//再次进行行动指令
                        }
                }
                /// <summary>
                /// 角色的待机行动
                /// </summary>
                /// <param name="position">角色所在的格子</param>
                public void	Record(Int2 position)
                {
                        BEXScript_ActionIdle actIdle	= new BEXScript_ActionIdle ();
                        // Records the character's current grid together with the remaining
                        // duration.
                        actIdle.Initialize(mChar.mData.charID,						//传人角色的ID
                         mChar.mData.selfCenterGrid, timeLeft);					//传入当前角色的占位格子以及时间
                        mChar.mMaker.AddAction(actIdle);						//切换到下个行为
                }
        }
}
