/*
 * Drives a named material colour property from a `UITweener` on the same object: each frame the
 * tweener's `tweenFactor` is reshaped by `animationCurve` and used to blend `from` and `to`.
 */
using UnityEngine;

/// <summary>
/// Unity adds a `UITweener` alongside this component, so `GetComponent` in `Awake` finds one.
/// </summary>
[RequireComponent(typeof(UITweener))]
public class Art_ColorPropertyAnimationByTweener : MonoBehaviour
{
    private Transform mTransform;
    // Tweener Component.
    private UITweener tweener;
    // The general time process
    private float factor;

    public string propertyName = "_TintColor";
    public Color from = Color.white;
    public Color to = Color.white;

    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0, 0, 0, 1), new Keyframe(1, 1, 1, 0));

    void Awake()
    {
        mTransform = transform;
        tweener = GetComponent<UITweener>();
        factor = 0f;
    }

    void Update()
    {
        factor = tweener.tweenFactor;
        factor = animationCurve.Evaluate(factor);

        Color c = Color.Lerp(from, to, factor);
        renderer.material.SetColor(propertyName, c);
    }
}
