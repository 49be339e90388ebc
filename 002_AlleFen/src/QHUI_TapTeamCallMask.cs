/*
 * Passes drags on the mask to the parent QHUI_TeamCall; the first drag only finds the parent and
 * is not passed on.
 */
using UnityEngine;


// 触屏检测
public class QHUI_TapTeamCallMask : UIBase {

    protected QHUI_TeamCall mParent;

    void OnDrag(Vector2 delta)
    {
        if (mParent == null)
        {
            mParent = transform.parent.GetComponent<QHUI_TeamCall>();
        }
        else
        {
            mParent.OnDrag(delta);
        }
    }
}
