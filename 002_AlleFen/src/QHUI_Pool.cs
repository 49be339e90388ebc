using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reserve window (the pool building's PoolFront): its slots show the heroes and fragments picked in the
/// selection window.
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

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.PoolFront);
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
