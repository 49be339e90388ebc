/*
 * Pop-up that shows a number. On enable, the child "Sprite" scales up from zero while its rotation
 * and alpha are held at rest. A click hides the number, spins the sprite, fades it out and moves
 * it toward mark. OnClose then removes the sprite's tweeners and deactivates the panel.
 */
using UnityEngine;

public class QHUI_RewardPanel : UIBase
{
    public UILabel labelNum;
    public GameObject animat;
    public GameObject mark;
    private int number;
    private bool isAnimat;
    public override void OnEnable()
    {
        GameObject uiLeft = transform.FindChild("Sprite").gameObject;
        // Resets the position, since closing leaves the sprite at mark's position.
        uiLeft.transform.localPosition = Vector3.zero;
        TweenScale ts = UITweener.Begin<TweenScale>(uiLeft, 0.5f);
        TweenRotation tr = UITweener.Begin<TweenRotation>(uiLeft, 0.1f);
        // Rotation and alpha use equal from/to values to undo a spin or fade left by an earlier
        // close.
        TweenAlpha ta = UITweener.Begin<TweenAlpha>(uiLeft, 0.1f);
        tr.from = Vector3.zero;
        tr.to = Vector3.zero;
        tr.PlayForward();
        ta.from = 1;
        ta.to = 1;
        ta.PlayForward();
        ts.from = new Vector3(0, 0, 0);
        ts.to = new Vector3(1, 1, 1);
        // Cleared so that no leftover callback runs when the scale-in finishes.
        ts.onFinished.Clear();
        ts.PlayForward();
    }

    public void SetData(int num)
    {
        labelNum.gameObject.SetActive(true);
        number = num;
        labelNum.text = number.ToString();
    }

    public void OnClick()
    {
        OnClickCloseAnimation();
        // Set after the animation starts, so later clicks return early until OnClose clears the
        // flag.
        isAnimat = true;
    }
    public void OnClose()
    {
        isAnimat = false;
        GameObject uiLeft = transform.FindChild("Sprite").gameObject;
        // Removes every tweener on the sprite before hiding, so the next open starts with new ones
        // from Begin.
        UITweener [] clearUITweener = uiLeft.GetComponents<UITweener>();
        for (int i = 0; i < clearUITweener.Length; i++)
        {
            GameObject.Destroy(clearUITweener[i]);
        }
        gameObject.SetActive(false);
    }

    public void OnClickCloseAnimation()
    {
        if (isAnimat)
        {
            return;
        }
        labelNum.gameObject.SetActive(false);
        GameObject uiLeft = transform.FindChild("Sprite").gameObject;
        TweenPosition tp = UITweener.Begin<TweenPosition>(uiLeft, 0.5f);
        TweenRotation tr = UITweener.Begin<TweenRotation>(uiLeft, 0.4f);
        TweenAlpha ta = UITweener.Begin<TweenAlpha>(uiLeft, 0.4f);

        tr.from = Vector3.zero;
        // 360 × 4 = 1440 degrees, four full turns over 0.4 s.
        tr.to = new Vector3(0.0f, 0, 360 * 4);
        tr.PlayForward();
        ta.from = 1;
        ta.to = 0;
        ta.PlayForward();
        tp.from = Vector3.one;
        tp.to = mark.transform.localPosition;
        tp.method = UITweener.Method.EaseIn;
        EventDelegate end = new EventDelegate(this, "OnClose");
        // Cleared first so OnClose is the only finish callback.
        tp.onFinished.Clear();
        tp.onFinished.Add(end);
        tp.PlayForward();
    }
}
