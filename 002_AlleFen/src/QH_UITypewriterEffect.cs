using UnityEngine;

/// <summary>
/// Writes the text of the label on this object a few characters per second, from
/// ResetToBeginning until the whole text shows; Finish shows it at once.
/// </summary>
public class QH_UITypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 20;

    protected UILabel mLabel;
    protected string mFullText = string.Empty;
    protected float mCount;
    protected bool mActive;

    public bool isActive
    {
        get { return mActive; }
    }

    protected UILabel Label
    {
        get
        {
            if (mLabel == null)
            {
                mLabel = GetComponent<UILabel>();
            }
            return mLabel;
        }
    }

    public void ResetToBeginning()
    {
        mFullText = Label.text ?? string.Empty;
        mCount = 0;
        mActive = mFullText.Length > 0;
        Label.text = string.Empty;
    }

    public void Finish()
    {
        if (mActive)
        {
            Label.text = mFullText;
        }
        mActive = false;
    }

    void Update()
    {
        if (!mActive)
        {
            return;
        }
        mCount += Time.deltaTime * charsPerSecond;
        int length = Mathf.Min(mFullText.Length, Mathf.FloorToInt(mCount));
        Label.text = mFullText.Substring(0, length);
        if (length >= mFullText.Length)
        {
            mActive = false;
        }
    }
}
