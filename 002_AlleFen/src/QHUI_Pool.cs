using System.Collections.Generic;
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Reserve window (the pool building's PoolFront): its slots show the heroes and fragments picked in the
/// selection window; its send button resolves them at the game server.
/// </summary>
public class QHUI_Pool : UIBase
{
    public QHUI_HeroItemPlug[] slotList;
    public UILabel labelCount;

    /// <summary>
    /// Shows the picks kept in DataSelectHeros on each open; this also hands each slot its pool, which its
    /// click passes to the selection window.
    /// </summary>
    public override void OnStart()
    {
        SetAllData(DataSelectHeros.AllObjs);
        base.OnStart();
    }

    public override void OnEnable()
    {
        GGameMsgProcess.Instance.AddMsgNotify(261, OnReceiveHeroMsg);
        base.OnEnable();
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify(261, OnReceiveHeroMsg);
        base.OnDisable();
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.PoolFront);
    }

    /// <summary>
    /// Sends the picks as RESOLVE: each hero once, each fragment with the count picked.
    /// </summary>
    public void OnClickResolve()
    {
        List<Cm_Resolve> resolves = new List<Cm_Resolve>();
        for (int i = 0; i < DataSelectHeros.AllObjs.Count; i++)
        {
            if (DataSelectHeros.AllObjs[i] is SData_Hero)
            {
                resolves.Add(new Cm_Resolve { id = ((SData_Hero)DataSelectHeros.AllObjs[i]).heroId, count = 1, type = Cm_Resolve.Type.HERO });
            }
            else if (DataSelectHeros.AllObjs[i] is ItemBase)
            {
                ItemBase item = (ItemBase)DataSelectHeros.AllObjs[i];
                resolves.Add(new Cm_Resolve { id = item.tableId, count = item.size, type = Cm_Resolve.Type.PIECE });
            }
        }
        GGameMsgProcess.Instance.RequestResolve(resolves);
    }

    /// <summary>
    /// The resolve's reply: the picks are spent, so the slots empty. The heroes' deletes came before it and its fragment
    /// counts are in the team's data by now; the balance of resource 106 came before it too, which the selection draws.
    /// </summary>
    public void OnReceiveHeroMsg(GTCPMessage msg)
    {
        NSMHeros heros = msg as NSMHeros;
        if (heros.msg.action == Sm_Heros.Action.RSEP_RESOLVE && heros.msg.resultCode == 0)
        {
            DataSelectHeros.Init();
            SetAllData(DataSelectHeros.AllObjs);
        }
    }

    /// <summary>
    /// Fills the slots in order with the picks (SData_Hero or ItemBase) and clears the rest.
    /// </summary>
    public void SetAllData(List<object> allObjs)
    {
        for (int i = 0; i < slotList.Length; i++)
        {
            slotList[i].pool = this;
            slotList[i].ReSet();
            if (i >= allObjs.Count)
            {
                continue;
            }
            if (allObjs[i] is SData_Hero)
            {
                slotList[i].SetData((SData_Hero)allObjs[i]);
            }
            else if (allObjs[i] is ItemBase)
            {
                slotList[i].SetData((ItemBase)allObjs[i]);
            }
        }
        SetCurResCount();
    }

    public void SetCurResCount()
    {
        labelCount.text = DataSelectHeros.AllObjs.Count + "/" + slotList.Length;
    }
}
