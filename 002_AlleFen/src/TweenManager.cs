/*
 * Static helpers that start NGUI tweens on a GameObject for a given time, with ease-in-out timing.
 * They either slide it along x between its local origin and 2000 units to either side, or scale it
 * between zero and one. Each helper adds the caller's EventDelegate to onFinished so the caller
 * learns when the motion ends. The methods share no state and need no call order.
 */
using UnityEngine;

/// <summary>
/// 动画管理器
/// </summary>
public class TweenManager
{
    public static void PositionOutLeft(GameObject go, float time, EventDelegate item)
    {
        // Starts from the object's current local position, so a call made mid-slide continues from
        // wherever the object is instead of jumping.
        TweenPosition pos = UITweener.Begin<TweenPosition>(go, time);
        pos.from = go.transform.localPosition;
        pos.to = new Vector3(-2000, 0, 0);
        pos.method = UITweener.Method.EaseInOut;
        pos.onFinished.Add(item);

    }

    public static void PositionOutRight(GameObject go, float time, EventDelegate item)
    {
        // Mirror of PositionOutLeft, ending at x = 2000 instead of -2000.
        TweenPosition pos = UITweener.Begin<TweenPosition>(go, time);
        pos.from = go.transform.localPosition;
        pos.to = new Vector3(2000, 0, 0);
        pos.method = UITweener.Method.EaseInOut;
        pos.onFinished.Add(item);

    }
    public static void PositionInLeft(GameObject go, float time, EventDelegate item)
    {
        TweenPosition pos = UITweener.Begin<TweenPosition>(go, time);
        pos.from = new Vector3(-2000, 0, 0);
        pos.to = new Vector3(0, 0, 0);
        pos.method = UITweener.Method.EaseInOut;
        // Explicitly plays the tween forward from from to to; the other helpers leave starting the
        // tween to Begin alone.
        pos.PlayForward();
        pos.onFinished.Add(item);

    }
    public static void PositionInRight(GameObject go, float time, EventDelegate item)
    {
        TweenPosition pos = UITweener.Begin<TweenPosition>(go, time);
        pos.from = new Vector3(2000, 0, 0);
        pos.to = new Vector3(0, 0, 0);
        pos.method = UITweener.Method.EaseInOut;
        pos.onFinished.Add(item);

    }
    /// <summary>
    /// 物品从某个位置向上
    /// </summary>
    public static void PositionInTop(GameObject go, float time, EventDelegate item, Vector3 startPos)
    {
        // Runs a position tween and a scale tween on the same object with the same duration, so it
        // moves from startPos toward (1,1,1) while growing from zero to full size.
        TweenPosition pos = UITweener.Begin<TweenPosition>(go, time);
        pos.from = startPos;
        pos.to = Vector3.one;
        pos.method = UITweener.Method.EaseInOut;
        TweenScale pos2 = UITweener.Begin<TweenScale>(go, time);
        pos2.from = new Vector3(0, 0, 0);
        pos2.to = new Vector3(1.0f, 1.0f, 1.0f);
        pos2.method = UITweener.Method.EaseInOut;
        // Only the position tween carries the callback; because both tweens share the same time,
        // it fires when the scale tween ends too.
        pos.onFinished.Add(item);

    }

    public static void ScaleToOne(GameObject go, float time, EventDelegate item)
    {
        // Always starts from zero scale, whatever the current scale is, so an object that is
        // already visible first snaps to nothing and then grows.
        TweenScale pos = UITweener.Begin<TweenScale>(go, time);
        pos.from = Vector3.zero;
        pos.to = Vector3.one;
        pos.method = UITweener.Method.EaseInOut;
        pos.onFinished.Add(item);

    }
    public static void ScaleToZero(GameObject go, float time, EventDelegate item)
    {
        // Always starts from full scale, so an object that is already shrunk first snaps back to
        // size one and then shrinks.
        TweenScale pos = UITweener.Begin<TweenScale>(go, time);
        pos.from = Vector3.one;
        pos.to = Vector3.zero;
        pos.method = UITweener.Method.EaseInOut;
        pos.onFinished.Add(item);

    }
}
