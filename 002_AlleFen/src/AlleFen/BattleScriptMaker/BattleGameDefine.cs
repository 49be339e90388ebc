/*
 * Enums for battle actions, facing, death causes, battle style, and single-letter script and
 * damage codes, plus a COM-exposed interface that turns a JSON argument string into a string
 * result.
 */
using System;

namespace AlleFen.BattleScriptMaker
{
    public enum CHARACTER_ACTION
    {
        NONE = 0,

        FIRST_SKILL,           //出生技能

        IDLE,           //空闲

        MOVE,           //移动

        ATTACK,         //攻击

        SKILL,          //技能

        DEAD,           //死亡
    }

    public enum FACE_DIR
    {
        LEFT = 0,
        RIGHT
    }

    public enum DIE_TYPE
    {
        NORMAL = 0,     //普通死亡

        SUPERSKILL,     //绝技死亡

        BUFF,           //buf造成死亡死亡
    }

    //---------------------战报相关---------------------
    public enum BATTLE_STYLE
    {
        AUTO = 0,       //自动
        MANUAL,         //手动
    }

    /// <summary>
    /// ComVisible with a fixed Guid lets COM clients bind to this interface by a stable identity.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("9E1769D2-B819-4689-ADDB-5FAB5548C1C8")]
    public interface IBEX_ServerCaller
    {
        string make(string argsJson);
    }
	
	//武将战报判断枚举
	public enum BATTLEEX_SCRIPTTYPE
	{
		 Z,M,H,N,S,B,E,C,F,Y,W,A,D,K,I,T,V,P,O
	}
	//伤害类型枚举
	public enum BATTLEEX_DAMAGETYPE
	{
		N,S,B
	}
}
