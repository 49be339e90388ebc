using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reserve window: its slots show the heroes and fragments picked in the selection window.
/// </summary>
public class QHUI_Pool : UIBase
{
    public QHUI_HeroItemPlug[] slotList;
    public UILabel labelCount;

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
