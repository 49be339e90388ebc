/*
 * Lets a hero head be dragged onto another head or onto a drop slot, and reports the result as an
 * Int2 of (own index, target index). Starting a drag raises the head's depth by 10, and every
 * release path lowers it by 10 again before the base release runs. The target index is -1 when the
 * drop lands on neither a head nor a slot. No message goes out unless SetEvent has first set a
 * receiver and a non-empty function name.
 */
using UnityEngine;

/// <summary>
/// 用于拖放英雄头像
/// </summary>
public class QHUI_DragDropHero : UIDragDropItem
{
    public int index;

    /// <summary>
    /// Holds the receiver, the function name and the last message. Every release overwrites the
    /// message with a fresh Int2.
    /// </summary>
    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    protected override void StartDragging()
    {
        this.gameObject.GetComponent<QHUI_HeroHead>().AddDepth(10);
        base.StartDragging();
    }

    protected override void OnDragDropRelease(GameObject target)
    {
        BoxCollider box = this.gameObject.GetComponent<BoxCollider>();
        if (box != null)
        {
            box.enabled = true;
        }

        // Other hero heads are checked before drop slots, so a target that carries both components
        // reports its QHUI_DragDropHero index.
        var scp = target != null ? target.GetComponent<QHUI_DragDropHero>() : null;
        if (scp != null)
        {
            var value = new Int2(index, scp.index);
            mEventData.message = value;

            if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
            {
                mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
            }
            this.gameObject.GetComponent<QHUI_HeroHead>().AddDepth(-10);
            base.OnDragDropRelease(target);
            return;
        }

        var drop = target != null ? target.GetComponent<QHUI_DropHero>() : null;
        if (drop != null)
        {
            var value = new Int2(index, drop.index);
            mEventData.message = value;

            if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
            {
                mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
            }
            this.gameObject.GetComponent<QHUI_HeroHead>().AddDepth(-10);
            base.OnDragDropRelease(target);
            return;
        }

        // Dropped on neither kind of target: for example, head 2 dropped on empty space sends (2,
        // -1).
        var value2 = new Int2(index, -1);
        mEventData.message = value2;

        if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
        {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
        this.gameObject.GetComponent<QHUI_HeroHead>().AddDepth(-10);
        base.OnDragDropRelease(target);
    }

    /// <summary>
    /// The message given here is replaced on the next release, so only the receiver and the
    /// function name last beyond a drag.
    /// </summary>
    public void SetEvent(GameObject reciever, string function, object message)
    {
        this.mEventData.reciever = reciever;
        this.mEventData.function = function;
        this.mEventData.message = message;
    }
}
