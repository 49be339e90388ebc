/*
 * Blends the renderer's material colour between `from` and `to` over `duration` seconds, shaped by
 * `animationCurve`, restarting when `loop` is set and stopping otherwise. A missing renderer or a
 * zero duration stops it already in `Awake`.
 */
using UnityEngine;

public class Art_ColorAnimation : MonoBehaviour
{
    private Transform mTransform;
    // The general time process
    private float factor;
    // The animation start time
    private float startTime;
    //  If compeletly finished.
    private bool finished;

    public Color from = Color.white;
    public Color to = Color.white;

    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0, 0, 0, 1), new Keyframe(1, 1, 1, 0));

    public bool loop = true;
    public float duration = 1.0f;

    void Awake()
    {
        mTransform = transform;
        factor = 0f;
        startTime = Time.time;
        if (renderer == null)
        {
            finished = true;
        }
        if (duration == 0)
        {
            finished = true;
        }
    }

    void Update()
    {
        if (finished) { return; }

        if (Time.time - startTime > duration)
        {
            if (loop) { startTime = Time.time; }
            else { finished = true; }
        }
        // This is elapsed time over duration before the curve is applied: 0.5 s into a 2 s
        // animation gives 0.25, and right after a looping restart it is 0 again.
        factor = (Time.time - startTime) / duration;
        factor = animationCurve.Evaluate(factor);

        Color c = Color.Lerp(from, to, factor);
        renderer.material.color = c;
    }
}
