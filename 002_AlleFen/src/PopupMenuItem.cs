/*
 * Holds one popup menu entry: picture and text icon names, a UITYPE and an integer sort value, all
 * set by the constructor.
 */
using UnityEngine;

public class PopupMenuItem  {

    public string picIcon;
    public string textIcon;
    public UITYPE uiType;
    public int sort ;

    public PopupMenuItem(string picIcon,string textIcon,UITYPE uiType,int sort) {
        this.picIcon = picIcon;
        this.textIcon = textIcon;
        this.uiType = uiType;
        this.sort = sort;
    }
}
