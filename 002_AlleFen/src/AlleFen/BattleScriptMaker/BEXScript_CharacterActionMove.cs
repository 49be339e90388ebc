/*
 * Moves a character to a target grid. Initialize takes the grid from objs[0], derives the move
 * time from the character's move speed and records the move. It then updates the map table and the
 * character's grid at once. OnUpdate counts the move time down and asks the character for its next
 * command once the time falls below the maker's timeScale.
 */
using UnityEngine;
using AlleFen.BattleAutoClient;
namespace AlleFen.BattleScriptMaker
{
        public class BEXScript_CharacterActionMove	: BEXScript_CharacterActionBase
        {
                public Int2 targetGrid = Int2.MinValue;
                #region  方法
                /// <summary>
                /// 角色行动代码构造函数
                /// </summary>
                /// <param name="data">对应的怪物数据</param>
                public BEXScript_CharacterActionMove (BEXScript_Character	data) : base (data)
                {
                        mType		= CHARACTER_ACTION.MOVE;
                }
                /// <summary>
                /// 角色行动代码初始化
                /// </summary>
                /// <param name="objs">传入的参数</param>
                public override void	Initialize (params object [] objs)
                {
                        targetGrid		= (Int2)objs[0];				//传入的第一个参数为目标格子
                        base.Initialize (objs);		
                        float	moveSpd	= mChar.mData.GetAttr(HERO_ATTR.MoveSpd);//获取角色属性中的移动速度
                        // The move time is 0.5 / moveSpd clamped to the range [0.1, 2]. A moveSpd
                        // of 1 gives 0.5, a moveSpd of 10 gives 0.05 raised to 0.1, and a moveSpd
                        // of 0.2 gives 2.5 capped at 2.
                        timeLeft 		= AlleFen.Algorithm.Mathf.Min(AlleFen.Algorithm.Mathf.Max(0.5f / moveSpd, 0.1f), 2.0f);	//刷新剩余时间(取速度后最高为2秒，移动速度越快剩余时间越小,可转为float类型进行四则运算)
                        // Record runs before SetGrid, so the recorded move still has the old grid
                        // as its start.
                        Record(mChar.mData.selfCenterGrid, targetGrid);	//取得当前格子（起步格子），与目标格子组成上下连贯的动作，并存储目标格子和起步格子
                        BEXScript_Table	table		= mChar.mMaker.currentTable;
                        // The old cell is freed before the target is claimed, so the table ends up
                        // holding this character at targetGrid.
                        table.RemoveValue(mChar.mData.selfCenterGrid);	//删除角色所在格子
                        table.SetValue(targetGrid, mChar.mCharId);		//将目标格子加入到地图数据中
                        mChar.mData.SetGrid(targetGrid);				//传入角色的目标格子作为自己
                        isInitialized	= true;							//初始化状态
                }
                /// <summary>
                /// 每一帧行动之前进行行动剩余时间周期扣除
                /// </summary>
                /// <param name="deltaTime"></param>
                public override void OnUpdate(float 	deltaTime)
                {
                        base.OnUpdate(deltaTime);
                        if (isInitialized == false) 
                    {
                    	return;	//是否初始化成功
                    }
                        if (timeLeft > 0.0f) 
                        {
                        	timeLeft	-= deltaTime;	//减剩余的行动时间
                    	}
                        if (timeLeft < mMaker.timeScale)
                        {
                            mChar.Command();			//剩余时间低于战斗时间，再次进行指令操作
                        }
                        }
                #endregion

                /// <summary>
                /// 取得两个格子，并确定他们的方向行动
                /// </summary>
                /// <param name="from">当前格子</param>
                /// <param name="to">目标格子</param>
                public void Record(Int2 from, Int2 to)
                {
                        // The recorded duration is the clamped move time set in Initialize.
                        BEXScript_ActionMove actMove	= new BEXScript_ActionMove();
                        actMove.Initialize(mChar .mData.charID,//角色id
                         from, to,	timeLeft);//当前格子，目标格子，以及剩余行动时间
                        mChar.mMaker.AddAction(actMove);	//进入下一行动逻辑
                }
        }
}
