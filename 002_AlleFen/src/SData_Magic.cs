using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Magic equipment attributes.
/// </summary>
public class SData_Magic
{
    private List<Int2> magicAttrList = new List<Int2>();

    public List<Int2> MagicAttrList()
    {
        return magicAttrList;
    }
}
