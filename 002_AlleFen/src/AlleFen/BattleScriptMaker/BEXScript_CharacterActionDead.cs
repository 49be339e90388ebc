/*
 * Handles a character's death. Initialize reads the die type, a die id and the attack direction
 * from its arguments, sets hp to 0, removes the character from the current map table and records a
 * die action with the maker. The class keeps the base OnUpdate, so nothing counts down after
 * death.
 */
using UnityEngine;

namespace AlleFen.BattleScriptMaker
{
        public class BEXScript_CharacterActionDead : BEXScript_CharacterActionBase
        {
                protected DIE_TYPE	dieType;							//死亡类型
                protected int		dieId		= -1;					//死亡ID
                protected Int2		attackDirection	= Int2.Zero;		//攻击方向
				#region 方法
                /// <summary>
                /// 角色死亡构造
                /// </summary>
                /// <param name="data">对应的怪物数据</param>
                public BEXScript_CharacterActionDead (BEXScript_Character	data): base(data)
                {
                        mType			= CHARACTER_ACTION.DEAD;
                }
                /// <summary>
                /// 角色死亡初始化
                /// </summary>
                /// <param name="objs">传入的参数</param>
                public override void	Initialize(params object [] objs)
                {
                        base.Initialize(objs);
                        // The arguments are positional: objs[0] and objs[1] must box ints and
                        // objs[2] must box an Int2. Fewer than three arguments throw
                        // IndexOutOfRangeException, and a wrongly boxed type throws
                        // InvalidCastException.
                        dieType					= (DIE_TYPE)(int)objs[0];		//第一个参数即为死亡类型
                        dieId					= (int)(objs[1]);				//第二个参数唯一id
                        attackDirection			= (Int2)objs[2];				//第三个参数为攻击方向
                        mChar.mData.hp			= 0;							//hp清零

                        table.RemoveValue(mChar.mCharId);						//删除自身,在地图数据当中
                        Record();												//记录死亡行动
                }
                #endregion
                /// <summary>
                /// 记录死亡行动
                /// </summary>
                public override void Record()
                {
                        BEXScript_ActionDie actDie	= new BEXScript_ActionDie ();	//实例化行动死亡类型
                        // The attack direction is passed on as its ToString text.
                        actDie.Initialize(mChar.mCharId, (int)dieType, dieId, attackDirection.ToString());//初始化角色死亡行动
                        mChar.mMaker.AddAction(actDie);							//进入下一行动指令
                        base.Record();
                }

        }
}
