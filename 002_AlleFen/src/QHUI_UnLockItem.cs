/*
 * Fills one unlock row with an icon sprite name and a display text.
 */
using UnityEngine;

public class QHUI_UnLockItem : MonoBehaviour
{
    public UISprite iconSprite;
    public UILabel nameLabel;

    public void SetData(string icon,string name)
    {
        iconSprite.spriteName = icon;
        nameLabel.text = name;
    }
}
