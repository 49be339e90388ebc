/*
 * Base class for character actions. A concrete action sets mType in its constructor, takes its
 * arguments in Initialize, counts timeLeft down in OnUpdate and writes what it did through Record.
 * mMaker and table reach the battle logic and the current map through the owning character.
 */
using UnityEngine;
using AlleFen.BattleAutoClient;
namespace AlleFen.BattleScriptMaker
{
        public class BEXScript_CharacterActionBase
        {
                public delegate void CharacterEvent();

                public CHARACTER_ACTION				mType;								//指令类型
                public CharacterEvent				mFinishEvent;						//完成后事件
                public BEXScript_Character			mChar;								//对应的角色
                public float						timeLeft = 0.0f;					//倒计时
                /// <summary>
                /// Attack, Idle, Move and Skill set this at the end of their Initialize, and their
                /// OnUpdate returns early while it is false.
                /// </summary>
                protected bool						isInitialized = false;				//是否初始化
                public string						serializeCode = string.Empty;		//序列化的代码
                public BEXScript_CharacterActionBase (BEXScript_Character	data)
                {
                        mChar		= data;
                }
                public virtual BEXScript_Table	table
                {
                        // Resolves through mMaker, so it is null whenever mChar is null or has no
                        // maker.
                        get{ return mMaker != null ? mMaker .currentTable : null; }	//获取地图数据（当前单位的地图）															
                }	
                public virtual BEX_ScriptMaker mMaker
                {
                        get{ return mChar	!=null ? mChar.mMaker :null;		}		//获取当前战斗逻辑
                }

                public virtual void Initialize (params object [] objs) { }			//初始化
                public virtual void OnStart	() 		{ }								//开始事件
                public virtual void OnUpdate(float 	deltaTime)						//在Mono里的Update调用
                {
                }		
                public virtual void Record()
                {
                        
                }
                public virtual void Finish	()																			//结束本次行动回调
                {
                        // Does nothing when no finish event is attached.
                        if (mFinishEvent != null) mFinishEvent();
                }
        }
}
