/*
 * One opponent row in the PVP list. SetData keeps the opponent record and fills rank, head icon,
 * level, name, combat power and fixed texts. The challenge button sends the message registered
 * through SetEvent to its receiver.
 */
using soldaNia.mProject.gameServer.protos;
using System;
using UnityEngine;

public class QHUI_Pvp_PlayerInfoItem : UIBase
{
    public UILabel rankLabel;
    public UISprite headIconSprite;
    public UILabel lvLabel;
    public UILabel nameLabel;
    public UILabel battlePower;
    public UILabel battlePowerLabel;
    public UILabel btnLabel;
    public UILabel rank;

    Sm_Pvp_PlayerInfo enemyData; //保存是哪一个 item 数据 

    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    //绑定按钮状态执行的方法
    public void SetEvent(GameObject reciever, String function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }
    public void SetData(Sm_Pvp_PlayerInfo data)
    {
        enemyData = data;

        rankLabel.text = enemyData.pvpRank.ToString();
        headIconSprite.spriteName = GameCommon.GetPlayerHeadById(data.headId);
        lvLabel.text = data.level.ToString();

        nameLabel.text = RuntimeCommon.GetStringByBuffer(enemyData.name);

        battlePower.text = LanguageManager.GetValue("Pvp.Main_Force_Txt");
        battlePowerLabel.text = data.sumBattleValue.ToString();

        btnLabel.text = LanguageManager.GetValue("Pvp.Main_Challenge_Button");
        rank.text = LanguageManager.GetValue("Pvp.Ranking_Txt");
    }

    public void OnClickChallenge()
    {
        // Does nothing until SetEvent has supplied a receiver and a non-empty method name. Unity's
        // SendMessage then calls that method by name on the receiver with message as its argument.
        if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
        {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
    }
}
