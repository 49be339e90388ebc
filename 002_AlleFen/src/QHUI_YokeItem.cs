using UnityEngine;

/// <summary>
/// One bond of a hero: name and description, active or not. Items are stacked top-down; each one
/// gives the position of the next.
/// </summary>
public class QHUI_YokeItem : UIBase
{
    public UILabel labelName;
    public UILabel labelDesc;
    public float space = 10f;

    public QH_Data_HeroYokeEffect mData;
    public int mState;
    public int mIndex;

    /// <summary>
    /// state 0 is an inactive bond, drawn grey.
    /// </summary>
    public void SetData(QH_Data_HeroYokeEffect data, int state, int index)
    {
        mData = data;
        mState = state;
        mIndex = index;
        labelName.text = LanguageManager.GetValue(data.Name);
        labelDesc.text = LanguageManager.GetValue(data.Desc);
        Color color = state == 0 ? Color.gray : Color.white;
        labelName.color = color;
        labelDesc.color = color;
    }

    public Vector3 GetNextPos()
    {
        float height = labelDesc.height + (labelName != null ? labelName.height : 0);
        return transform.localPosition - new Vector3(0, height + space, 0);
    }
}
