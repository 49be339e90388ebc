/*
 * MagicAttrList returns the held list of Int2 lists itself, not a copy, so callers' edits change
 * this state.
 */
using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Magic equipment attributes.
/// </summary>
public class SData_Magic
{
    private List<List<Int2>> magicAttrList = new List<List<Int2>>();

    public List<List<Int2>> MagicAttrList()
    {
        return magicAttrList;
    }
}
