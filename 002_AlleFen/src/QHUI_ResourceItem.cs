/*
 * Displays one resource reward cell: an icon sprite name plus the amount as text.
 */
using UnityEngine;

public class QHUI_ResourceItem : MonoBehaviour {

    public UISprite iconSprite;
    public UILabel countLabel;


    public void SetData(string name, int count)
    {
        iconSprite.spriteName = name;
        countLabel.text = count.ToString();
    }
}
