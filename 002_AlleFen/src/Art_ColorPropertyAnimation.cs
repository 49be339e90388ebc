/*
 * Animates a named colour property of the renderer's material, `_TintColor` by default, between
 * `from` and `to` over `duration` seconds along `animationCurve`, looping or stopping at the end.
 */
using UnityEngine;

public class Art_ColorPropertyAnimation : MonoBehaviour
{
    private Transform mTransform;
    // The general time process
    private float factor;
    // The animation start time
    private float startTime;
    //  If compeletly finished.
    private bool finished;

    public string propertyName = "_TintColor";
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

        // Once elapsed time passes duration, a looping animation restarts from this frame, while a
        // one-shot animation still draws this last frame and then stops.
        if (Time.time - startTime > duration)
        {
            if (loop) { startTime = Time.time; }
            else { finished = true; }
        }
        factor = (Time.time - startTime) / duration;
        factor = animationCurve.Evaluate(factor);

        Color c = Color.Lerp(from, to, factor);
        renderer.material.SetColor(propertyName, c);
    }
}
