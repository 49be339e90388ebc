/*
 * Every time the object is enabled, it scales up from zero to full size over 0.4 seconds.
 */
using UnityEngine;

public class PlayerAnimation : MonoBehaviour
{
    public void OnEnable()
    {
        TweenScale scale = UITweener.Begin<TweenScale>(gameObject, 0.4f);
        scale.from = new Vector3(0,0,0);
        scale.to = new Vector3(1, 1, 1);
        scale.PlayForward();
    }
}
