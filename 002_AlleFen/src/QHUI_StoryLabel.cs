/*
 * Holds a label and scroll view reference, with no behaviour.
 */
using UnityEngine;
using AlleFen;

public class QHUI_StoryLabel : MonoBehaviour
{
    public UILabel mLabel;
    public UIScrollView mScrollView;

	void Start()
    {
    }

    void Update()
    {
    }
}
