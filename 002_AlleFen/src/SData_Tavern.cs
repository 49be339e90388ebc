using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The feasts of the tavern and the items the last draw gave.
/// </summary>
public class SData_Tavern
{
    public QHDictionary<int, SData_Feast> mFeastList = new QHDictionary<int, SData_Feast>();
    public QHList<Int3> mItemList = new QHList<Int3>();

    /// <summary>
    /// Counts the free-draw wait of every feast down to now.
    /// </summary>
    public void UpdateAllFeast()
    {
        for (int i = 0; i < mFeastList.keyList.Count; i++)
        {
            mFeastList[mFeastList.keyList[i]].Update();
        }
    }
}
