/*
 * Shows one stat row with its before and after values, colouring the after value green and showing
 * the arrow only when the values differ.
 */
using System;
using UnityEngine;

public class QHUI_UpgradeItem : MonoBehaviour
{
    public UILabel kindLabel;
    public UILabel preLabel;
    public UILabel postLabel;
    public GameObject arrowObj;

    public void SetData(string kind, string pre, string post)
    {
        kindLabel.text = kind;
        preLabel.text = pre;
        postLabel.text = post;
        postLabel.color = Color.green;
        // Convert.ToInt32 needs integer strings; the arrow is hidden for equal values such as "5"
        // and "5".
        ShowArrow(Convert.ToInt32(pre) != Convert.ToInt32(post));
    }

    public void ShowArrow(bool state)
    {
        arrowObj.SetActive(state);
    }
}
