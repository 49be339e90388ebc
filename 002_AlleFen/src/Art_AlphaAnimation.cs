/*
 * Fades the renderer's material colour from `from` to `to` over `duration` seconds, shaped by
 * `animationCurve`, and either restarts or stops at the end. `Awake` records the start time and
 * `Update` recomputes the colour every frame.
 */
using UnityEngine;

public class Art_AlphaAnimation : MonoBehaviour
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
        // A zero duration would make `Update` divide by zero, so the animation is stopped before
        // it starts.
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
        factor = (Time.time - startTime) / duration;
        factor = animationCurve.Evaluate(factor);

        Color c = Color.Lerp(from, to, factor);
        renderer.material.color = c;
    }
}
