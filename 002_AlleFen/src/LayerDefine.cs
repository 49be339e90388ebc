/*
 * Layer bit masks and helpers for Unity layer checks.
 */
using UnityEngine;

public class LayerDefine
{
    public const int MASK_LAND = 0x00000100;
    public const int MASK_OBJECT = 0x00000200;

    public const int MASK_HIDE_UI = 0x40000000;
    /// <summary>
    /// unchecked is required because 0x80000000 exceeds int.MaxValue; the stored result is
    /// int.MinValue.
    /// </summary>
    public const int MASK_UI = unchecked((int)0x80000000);
	
	public static int GetLayerMask(int layerNum)
	{
		// For example, layer 8 gives 0x100, which equals MASK_LAND.
		return 1 << layerNum;
	}

    //检查对象是否为场景对象, 地面或3D物体
    public static bool IsSceneObject(GameObject obj)
    {
        if(obj.layer == LayerMask.NameToLayer("Object"))
            return true;

        if (obj.layer == LayerMask.NameToLayer("Default"))
            return true;

        return false;
    }
}
