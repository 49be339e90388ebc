/*
 * Turns a table of hero attribute changes into coloured toaster lines, consuming the table one
 * attribute per call. Each GetToasterStr takes the first key, removes it and returns green text
 * for a gain or red text for a loss. The caller's table object is stored, not copied, so it ends
 * up emptied.
 */
using System.Collections.Generic;
using UnityEngine;
using AlleFen;

public abstract class Toaster_Base
{
    public abstract string GetToasterStr();
    public abstract bool isEmpty();
}

public class Toaster_AttrUnit : Toaster_Base
{
    QHDictionaryEx<HERO_ATTR, float> attrList;

    public Toaster_AttrUnit(QHDictionaryEx<HERO_ATTR, float> list)
    {
        attrList = list;
    }

    public override string GetToasterStr()
    {
        if(attrList.Count == 0)
        {
            return string.Empty;
        }
        HERO_ATTR firstAttr = attrList.keyList[0];
        float floatValue = attrList[firstAttr];
        // Truncates toward zero: 2.7 gives 2 and -2.7 gives -2, where FloorToInt alone would give
        // -3.
        int value = 0;
        if(floatValue < 0)
        {
            value = -Mathf.FloorToInt(Mathf.Abs(floatValue));
        }
        else
        {
            value = Mathf.FloorToInt(floatValue);
        }
        // Changes smaller than 1 in size, e.g. 0.4 or -0.9, are dropped and return an empty
        // string, which the toaster skips.
        if(Mathf.Abs(value) < 1)
        {
            attrList.Remove(firstAttr);
            return string.Empty;
        }
        HERO_ATTR unitAttr = firstAttr;
        // The three growth-plus keys are shown under the name and value format of the matching
        // growth attribute.
        switch(unitAttr)
        {
            case HERO_ATTR.LEADERSHIPGROWTHPLUS:
                unitAttr = HERO_ATTR.LEADERSHIPGROWTH;
                break;
            case HERO_ATTR.MIGHTGROWTHPLUS:
                unitAttr = HERO_ATTR.MIGHTGROWTH;
                break;
            case HERO_ATTR.WISDOMGROWTHPLUS:
                unitAttr = HERO_ATTR.WISDOMGROWTH;
                break;
            default:break;
        }

        string attrStr = GameCommon.GetAttrName((int)unitAttr);
        if(value > 0)
        {
            attrStr = Common.ColorToUITextString(UnityEngine.Color.green) +
                attrStr + "+" + GameCommon.GetAttrValueStr(new Int2((int)unitAttr, value)) + "[-]";
        }
        else
        {
            attrStr = Common.ColorToUITextString(UnityEngine.Color.red) +
                attrStr + GameCommon.GetAttrValueStr(new Int2((int)unitAttr, value)) + "[-]";
        }
        attrList.Remove(firstAttr);
        return attrStr;
    }

    public override bool isEmpty()
    {
        if(attrList == null || attrList.Count == 0)
        {
            return true;
        }
        return false;
    }
}
